/*
 * Confirmation popup for the costume window. The caller sets the text and mode through SetMsg.
 * SelectOK sends SetCostume or BuyCostume to the object named GO_MAIN_KAKINCLOTHES_WINDOW,
 * depending on that mode. Both buttons play a sound and destroy the popup after
 * Constant.SOUND_WAIT seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 着替え購入または着替え変更アラート
/// </summary>
public class KakinClothesAlert : MonoBehaviour {
	// ****** メンバ変数 ******
	//アラートテキスト
	public Text text;
	//変更か購入を判定用
	private bool decideFlg;



	// ********** Unityイベント ***********
	// Use this for initialization
	void Start () {
		//アラートウィンドウの配置
		transform.SetParent(GameObject.Find("ui_popup_place").transform);
		transform.localScale = Vector2.one;
		transform.localPosition = Vector2.zero;


	}

	//テキストセット
	public void SetMsg(int selectNo, bool flg){
		// selectNo indexes Constant.COSTUME_NAME, so it must be a valid costume index.
		decideFlg = flg;
		//true => 着替え変更, false => 着替え購入
		if (decideFlg) {
			transform.Find("Text").GetComponent<Text>().text = "コスチュームを\r\n【"+Constant.COSTUME_NAME[selectNo] + "】\r\nに変更しますか。";
			transform.Find("Text").GetComponent<Text>().fontSize = 25;
		} else {
			transform.Find("Text").GetComponent<Text>().text = "【" + Constant.COSTUME_NAME[selectNo] + "】を\r\nクリスタルの原石と交換します。\r\nよろしいですか？\r\n\r\n<color=\"red\">※ゲームのデータを削除すると、購入したコスチュームの情報も消えてしまいます。ご注意下さい。</color>";
		}
	}

	// ******** クリックイベント **********
	//OK・YESボタンが押された時のイベント
	public void SelectOK() {
		// decideFlg is set only by SetMsg, so SetMsg must be called before OK is pressed;
		// otherwise the flag stays false and the purchase path runs.
		if(decideFlg){
			//着替え決定
			GameObject.Find (Constant.GO_MAIN_KAKINCLOTHES_WINDOW).SendMessage ("SetCostume");
		}else{
			//コスチュームロックの解除
			GameObject.Find (Constant.GO_MAIN_KAKINCLOTHES_WINDOW).SendMessage ("BuyCostume");
		}

		//SE音再生
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		//しばらく待って、ウィンドウ削除
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}
	
	//NOボタンが押された時のイベント
	public void SelectNO() {
		//SE音再生
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		//しばらく待って、ウィンドウ削除
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}
	
	//ウィンドウ削除
	private void DestroyWindow() {
		Destroy (this.gameObject);
	}

}
