/*
 * Confirmation popup for the background shop, shaped like the costume alert. SetMsg picks a change
 * message or a purchase message from REFORM_BG_NAME. SelectOK sends SetReformBg or BuyReformBg to
 * the object named GO_MAIN_KAKINREFORM_WINDOW. Both buttons play a sound and delay the popup's
 * destruction by Constant.SOUND_WAIT.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背景のリフォーム・購入用アラート
/// </summary>
public class KakinReformAlert : MonoBehaviour {
	// ****** メンバ変数 ******
	//アラートテキスト
	public Text text;
	//リフォームか購入かを判定
	private bool decideFlg;

	// Use this for initialization
	void Start () {
		// Reparents the popup under ui_popup_place, then resets scale and position so it sits
		// centered at its authored size.
		transform.SetParent(GameObject.Find("ui_popup_place").transform);
		transform.localScale = Vector2.one;
		transform.localPosition = Vector2.zero;
	}

//**************************************
// プロパティ-----
//**************************************

	//テキストセット
	public void SetMsg(int selectNo, bool flg){
		decideFlg = flg;
		//true => リフォーム, false => 購入
		if (decideFlg) {
			// selectNo must be a valid index into Constant.REFORM_BG_NAME in both branches.
			transform.Find("Text").GetComponent<Text>().text = "メイン背景を\r\n【"+Constant.REFORM_BG_NAME[selectNo] + "】\r\nに変更しますか。";
			transform.Find("Text").GetComponent<Text>().fontSize = 25;
		} else {
			transform.Find("Text").GetComponent<Text>().text = "【" + Constant.REFORM_BG_NAME[selectNo] + "】を\r\nクリスタルの原石と交換します。\r\nよろしいですか？\r\n\r\n<color=\"red\">※ゲームのデータを削除すると、購入した背景の情報も消えてしまいます。ご注意下さい。</color>";
		}
	}

//**************************************
// クリックイベント-----
//**************************************
	//OK・YESボタンが押された時のイベント
	public void SelectOK() {
		// decideFlg comes only from SetMsg, so SetMsg must run before OK is pressed.
		if(decideFlg){
			//リフォーム決定
			GameObject.Find (Constant.GO_MAIN_KAKINREFORM_WINDOW).SendMessage ("SetReformBg");
		}else{
			//リフォーム解除
			GameObject.Find (Constant.GO_MAIN_KAKINREFORM_WINDOW).SendMessage ("BuyReformBg");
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
