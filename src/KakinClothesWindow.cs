/*
 * Runs the costume shop window. It shows the current girl in her costume, marks which costumes are
 * locked, owned and worn, and lets the player preview, buy or wear one. Selecting a button closes
 * two curtains, swaps the body sprite behind them through ChangeCostume and ChangeCostumeProc,
 * then reopens them and re-enables the buttons. The decide button opens a KakinClothesAlert, which
 * sends BuyCostume or SetCostume back to this object by its name; both update the shared GameData
 * and save it. selectNo and decideFlg carry the current selection between these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO; //ファイル処理系。

/// <summary>
/// 課金「着替え」ウィンドウのスクリプト
/// </summary>
public class KakinClothesWindow : KakinWindow {
	// ****** 定数定義 ******
	private const int COSTUME_CRYSTAL = 30;


	// ****** メンバ変数 ******
	//Gameオブジェクト
	private GameObject game;
	private GameData gameData;

	// ****** 参照用変数 ******
	//キャラクター挿入箇所
	public GameObject charactorPlace;
	//着替え情報を登録している画像オブジェクト
	public GameObject[] costumeList, costumeBtn ,lockList, frameList;
	//変更または購入ボタン
	public GameObject decideBtn;
	//選んでいる画像のフレーム画像オブジェクト
	public GameObject frame;
	//着用中オブジェクト
	public GameObject costumeUsing;
	//デフォルト着替え時のクリスタル用オブジェクト
	public GameObject crystal;
	//カーテンアニメーション用画像
	public GameObject curtainL, curtainR;
	//クリスタル不足警告アラートオブジェクト
	public GameObject shortageAlert;
	//購入・着替え用のアラートオブジェクト
	public GameObject costumeAlert;

	public Text crystalNum;

	//選んでる着替えの番号
	int selectNo;
	//購入するか変更するか判定
	bool decideFlg;

	// ****** Unityイベント処理 ******
	void Awake() {
		// Looked up in Awake so that gameData is ready before Start builds the character.
		game = GameObject.FindGameObjectWithTag ("GameData");
		gameData = game.GetComponent<GameData> ();
	}
	// Use this for initialization
	void Start () {
		//ウィンドウ名変更
		this.name = Constant.GO_MAIN_KAKINCLOTHES_WINDOW;

		//キャラクター生成
		GameObject charactor = Instantiate (Resources.Load (Constant.CHARA_PREFAB + "chara" + gameData.activeGirl.step)) as GameObject;
		// Named chara so that ChangeCostumeProc can find it under charactorPlace.
		charactor.name = "chara";
		//キャラの位置を設定・大きさ調整
		charactor.transform.SetParent (charactorPlace.transform);
		charactor.transform.localScale = Vector2.one;
		charactor.transform.localPosition = new Vector2 (0.0f, 550.0f);
		//着せ替え設定
		charactor.GetComponent<CharactorTap>().SetCharaNo(gameData.activeGirl.step, gameData.costumeNo);
		//クリスタルの個数設定 （クリスタルアイコンの個数）
		crystalNum.text = COSTUME_CRYSTAL.ToString();
		//ロック処理
		LockProcess ();
		//着用中オブジェクトの設定
		UsingProcess ();
		//選んでいる物リストのフレームを定義
		SelectButton (gameData.costumeNo);
	}

	//着替えボタンのロック処理
	private void LockProcess(){
		//コスチューム0は基本用なので、常にロック解除。
		for (int i=1; i<Constant.COSTUME_NAME.Length; i++) {
			// Index 0 is skipped, so its lock is never touched; costumeAry and lockList need at
			// least COSTUME_NAME.Length entries.
			if(gameData.costumeAry[i]){
				lockList[i].SetActive(false);
			}else{
				lockList[i].SetActive(true);
			}
		}
	}

	//着用中オブジェクトのチェック
	private void UsingProcess(){
		//着用中オブジェクトを使用中のボタンまで移動
		GameObject usingObj = Instantiate (costumeUsing) as GameObject;
		usingObj.name = "using";
		// Parents the worn marker to the button of the costume being worn; SetCostume destroys the
		// old marker, found by the name using, before calling this again.
		usingObj.transform.SetParent(costumeList[gameData.costumeNo].transform);
		usingObj.transform.localPosition = new Vector2 (-35.0f, 15.0f);
		usingObj.transform.localScale = Vector2.one;
	}
	
	//着替えボタンが押された時のイベント処理
	public void SelectButton(int btnNo){
		//カーテンアニメーション
		CurtainClose ();
		selectNo = btnNo;
		
		//コスチュームデフォルトなら、購入不要・変更ボタン設定
		if (selectNo == 0) {
			// Costume 0 always gets the change button; any other costume gets it only when
			// costumeAry marks it as owned.
			ChangeButton(true);
		} else {
			ChangeButton(gameData.costumeAry[btnNo]);
		}
		
		//フレーム
		frame.SetActive(true);
		//選んでいるアイテムへフレーム移動
		frame.transform.SetParent (frameList[selectNo].transform);
		frame.transform.localPosition = Vector2.zero;
		frame.transform.localScale = Vector2.one;
	}

	//コスチューム着せ替え用カーテンを閉じる
	private void CurtainClose() {
		for (int i = 0; i < costumeBtn.Length; i++) {
			// Buttons stay disabled until ActivateButton runs at the end of the reopen tween, so a
			// second selection cannot start while the curtains move.
			costumeBtn [i].GetComponent<Button> ().enabled = false;
		}
		//カーテンはおろす(引く)
		Hashtable param = new Hashtable ();
		param.Add ("x", -100.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (curtainL,param);
		param = new Hashtable ();
		param.Add ("x", 100.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		param.Add ("oncompletetarget", this.gameObject);
		// Only the right curtain reports completion; both tweens take 0.2 seconds, so
		// ChangeCostume runs once both curtains are closed.
		param.Add ("oncomplete", "ChangeCostume");
		iTween.MoveTo (curtainR, param);
	}
	
	//コスチューム着せ替え処理
	private void ChangeCostume(){
		//少しウェイトして変更(変更するまで、カーテン裏で表示担だと安心。)
		StartCoroutine("ChangeCostumeProc");
		// The reopen is scheduled 0.1 seconds later, without waiting for the coroutine's image
		// load to finish.
		Invoke("CurtainOpen", 0.1f);
		
	}

	private IEnumerator ChangeCostumeProc() {
		// Relies on the child named chara created in Start and on its CharactorBody child.
		Image charaBody = charactorPlace.transform.Find ("chara").Find ("CharactorBody").gameObject.GetComponent<Image>();

		if (selectNo == 0) {
			//コスチューム変更
			charaBody.sprite = Resources.Load <Sprite> (Constant.CHARACTOR_BODY_PATH + Constant.COSTUME_IMG_NAME [gameData.activeGirl.step, selectNo]);
		} else {
			//保存している着替えデータがあれば、読み込み処理

			string url = Constant.WITTE_FILE_PATH;
			//　保存データから画像を読み込む
			if (System.IO.File.Exists (Application.persistentDataPath + "/download/" + Constant.COSTUME_IMG_NAME[gameData.activeGirl.step, selectNo] + ".png")) {
				// The existence check looks under persistentDataPath/download, but the load uses
				// Constant.WITTE_FILE_PATH as its base, so both must refer to the same file; when
				// the file is absent, the body sprite is left as it was.
				WWW www = new WWW(url + Constant.COSTUME_IMG_NAME [gameData.activeGirl.step, selectNo] + ".png");
				// 読み込みが完了するまで待つ.
				while(!www.isDone) {
					yield return null;
				}
				// テクスチャを取得
				Texture2D tex2D = www.textureNonReadable;
				www.Dispose();
				// Sprite を作成
				Sprite texture_sprite = Sprite.Create( tex2D  , new Rect(0,0,tex2D.width,tex2D.height) , new Vector2(0,0) );

				// The new sprite covers the whole texture, with its pivot at the lower-left corner
				// (0,0).
				charaBody.sprite = texture_sprite;
			}
		}
	}
	
	//コスチューム着せ替え用カーテンを開く
	private void CurtainOpen() {

		Hashtable param = new Hashtable ();
		param.Add ("x", -320.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (curtainL,param);
		param = new Hashtable ();
		param.Add ("x", 320.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		param.Add ("oncompletetarget", this.gameObject);
		param.Add ("oncomplete", "ActivateButton");
		iTween.MoveTo (curtainR, param);
	}
	
	private void ActivateButton() {
		//コスチューム用ボタンを使わせる処理
		for (int i = 0; i < costumeBtn.Length; i++) {
			costumeBtn[i].GetComponent<Button>().enabled = true;
		}
	}

	//変更ボタンか購入ボタンかを切り替える
	//切り分はbool値で行う
	public void ChangeButton(bool flg) {
		// True means the decide button wears the costume and false means it buys it;
		// DecideButtonProcess and the alert both act on this value.
		decideFlg = flg;
		
		if (decideFlg) {
			//クリスタルは消す
			crystal.SetActive(false);
			//切り替え
			decideBtn.GetComponent<Image>().sprite = Resources.Load <Sprite> (Constant.KAKIN_IMG_PATH + "kakinWear_button_change");
		} else {
			//クリスタルは付ける
			crystal.SetActive(true);
			//切り替え
			decideBtn.GetComponent<Image>().sprite = Resources.Load <Sprite> (Constant.KAKIN_IMG_PATH + "kakinWear_button_buy");
		}
	}

	//決定ボタンが押された時の処理
	public void DecideButtonProcess() {
		if (decideFlg) {
			//変更処理確認
			GameObject tmp = Instantiate (costumeAlert);
			KakinClothesAlert tmpCloA = tmp.GetComponent<KakinClothesAlert>();
			tmpCloA.SetMsg(selectNo, decideFlg);
		} else {
			//購入確認アラートに飛ばす前に判定できるところ
			if (gameData.crystal < COSTUME_CRYSTAL) {
				// The shortage check runs before any alert; with 30 required and 25 owned, the
				// shortage alert appears and nothing is spent.
				GameObject tmp = Instantiate (shortageAlert);
				KakinShopAlert tmpShopA = tmp.GetComponent<KakinShopAlert>();
				tmpShopA.text.text = "クリスタルの原石が足りません";
			} else {
				//変更処理確認
				GameObject tmp = Instantiate (costumeAlert);
				KakinClothesAlert tmpCloA = tmp.GetComponent<KakinClothesAlert>();
				tmpCloA.SetMsg(selectNo, decideFlg);	// クリスタルの消費処理はアラートOK時に。
			}
		}
	}

	//着替えの購入
	public void BuyCostume() {
		//消費クリスタル分を引く
		gameData.crystal = gameData.crystal - COSTUME_CRYSTAL;
		// Crystals are subtracted only here, after the alert's OK, and the new count is then
		// passed on through AppCManager.
		GameObject.Find ("AppCManager").GetComponent<AppCManager> ().SetCrystalToAppc ();
		
		// GA対応
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogEvent ("着せ替え購入", Constant.COSTUME_NAME[selectNo]);
		}
		
		//ロックを解除した状態を保持
		gameData.costumeAry[selectNo] = true;
		//ロック解除。
		Destroy(lockList[selectNo]);
		
		//上部 クリスタル数変更
		GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager>().crystal.text = gameData.crystal.ToString();

		//データ保存
		gameData.SaveAllData ();
		//ボタン変更
		ChangeButton(gameData.costumeAry[selectNo]);
	}
	
	//着替えの着用処理
	public void SetCostume() {
		//使っている着替え背景を指す、フレームを削除。
		Destroy(GameObject.Find("using"));
		//着替え変更
		gameData.costumeNo = selectNo;
		// GA対応
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogEvent ("着せ替え設定", Constant.COSTUME_NAME[selectNo]);
		}
		
		//選んでいる着替えの変更
		GameObject mainChara = GameObject.Find ("CharactorSet").transform.Find ("chara").gameObject;
		// Updates the main scene's character as well as the preview, through the object named
		// CharactorSet.
		mainChara.GetComponent<CharactorTap> ().ChangeCostume (gameData.activeGirl.step, gameData.costumeNo);
		//データ保存
		gameData.SaveAllData ();
		//使っている着替え背景を示す、フレームの設定
		UsingProcess();
	}

}
