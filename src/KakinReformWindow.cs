/*
 * Background shop window. Start sets the price label, locks unowned backgrounds, marks the one in
 * use and selects it. Picking a button previews it and turns the decide button into change (owned)
 * or buy (not owned). Decide opens a shortage alert or a confirmation alert. BuyReformBg and
 * SetReformBg apply the purchase or the change and save.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背景リフォームウィンドウ(課金ショップ): 背景の購入と変更
/// </summary>
public class KakinReformWindow : KakinWindow {
	// ****** 定数定義 ******
	private const int REFORM_CRYSTAL = 30;

	// ****** メンバ変数 ******
	private GameData gameData;

	// ****** 参照用変数 ******
	//選んでいる背景のプレビュー
	public Image reformBg;
	//背景ボタン(使用中マーク・フレームの置き場)とロック画像
	public GameObject[] reformList, lockList;
	//変更または購入ボタン
	public GameObject decideBtn;
	//選んでいる背景のフレーム
	public GameObject frame;
	//使用中マーク
	public GameObject reformUsing;
	//購入時のクリスタル
	public GameObject crystal;
	//クリスタル不足警告アラート
	public GameObject shortageAlert;
	//購入・変更用のアラート
	public GameObject reformAlert;

	public Text crystalNum;

	//選んでいる背景の番号
	int selectNo;
	//購入するか変更するかの判定
	bool decideFlg;
	//表示中の使用中マーク
	GameObject usingObj;

	// ****** Unityイベント処理 ******
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
	}

	void Start () {
		//ウィンドウ名変更
		this.name = Constant.GO_MAIN_KAKINREFORM_WINDOW;
		//クリスタルの個数設定
		crystalNum.text = REFORM_CRYSTAL.ToString();
		//ロック処理
		LockProcess ();
		//使用中マークの設定
		UsingProcess ();
		//選んでいる背景のフレームを定位
		SelectButton (gameData.reformNo);
	}

	//背景ボタンのロック処理(0番は基本なのでロックなし)
	private void LockProcess(){
		// Starts at 1 because background 0 is always owned; a lock is shown only for unowned
		// backgrounds.
		for (int i=1; i<Constant.REFORM_BG_NAME.Length; i++) {
			lockList[i].SetActive(!gameData.reformAry[i]);
		}
	}

	//使用中マークを使用中の背景ボタンへ
	private void UsingProcess(){
		// Replaces the previous mark, so only one mark is ever shown.
		Destroy (usingObj);
		usingObj = Instantiate (reformUsing) as GameObject;
		usingObj.name = "using";
		usingObj.transform.SetParent(reformList[gameData.reformNo].transform);
		usingObj.transform.localPosition = new Vector2 (-35.0f, 15.0f);
		usingObj.transform.localScale = Vector2.one;
	}


	//背景ボタンが押された時の処理
	public void SelectButton(int btnNo){
		selectNo = btnNo;
		//プレビュー変更
		reformBg.sprite = Resources.Load<Sprite> (Constant.REFORM_IMG_PATH + Constant.REFORM_BG_IMG_NAME [selectNo]);
		//購入済みなら変更ボタン、未購入なら購入ボタン
		ChangeButton (gameData.reformAry [selectNo]);

		//フレーム
		frame.SetActive(true);
		// The single frame object is moved under the chosen button instead of being copied.
		frame.transform.SetParent (reformList[selectNo].transform);
		frame.transform.localPosition = Vector2.zero;
		frame.transform.localScale = Vector2.one;
	}

	//変更ボタンか購入ボタンかを切り替える
	public void ChangeButton(bool flg) {
		decideFlg = flg;
		//変更はクリスタルなし、購入はクリスタル付き
		crystal.SetActive(!decideFlg);
		decideBtn.GetComponent<Image>().sprite = Resources.Load <Sprite> (Constant.KAKIN_IMG_PATH + (decideFlg ? "kakinWear_button_change" : "kakinWear_button_buy"));
	}

	//決定ボタンが押された時の処理
	public void DecideButtonProcess() {
		// Only a purchase checks crystals; changing to an owned background is free.
		if (!decideFlg && gameData.crystal < REFORM_CRYSTAL) {
			//クリスタル不足
			GameObject alert = Instantiate (shortageAlert);
			alert.GetComponent<KakinShopAlert>().text.text = "クリスタルの原石が足りません";
		} else {
			//変更・購入確認(クリスタルの消費はアラートOK時に)
			GameObject alert = Instantiate (reformAlert);
			alert.GetComponent<KakinReformAlert>().SetMsg(selectNo, decideFlg);
		}
	}

	//背景の購入
	public void BuyReformBg() {
		//消費クリスタル分を引き、AppCにも反映
		gameData.crystal = gameData.crystal - REFORM_CRYSTAL;
		GameObject.Find ("AppCManager").GetComponent<AppCManager> ().SetCrystalToAppc ();
		//ロックを解除した状態を保持
		gameData.reformAry[selectNo] = true;
		// The lock object is destroyed outright; on the next opening LockProcess finds the
		// background owned and hides its lock.
		Destroy(lockList[selectNo]);
		//上部 クリスタル数変更
		GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager>().crystal.text = gameData.crystal.ToString();
		//データ保存
		gameData.SaveAllData ();
		//ボタン変更
		ChangeButton(true);
	}

	//背景の変更
	public void SetReformBg() {
		// Updates the main screen background through the path Set_UI/background, saves, and then
		// moves the in-use mark.
		gameData.reformNo = selectNo;
		//メインの背景を変更
		GameObject.Find ("Set_UI/background").GetComponent<Image> ().sprite = Resources.Load<Sprite> (Constant.REFORM_IMG_PATH + Constant.REFORM_BG_IMG_NAME [selectNo]);
		//データ保存
		gameData.SaveAllData ();
		//使用中マークの移動
		UsingProcess ();
	}
}
