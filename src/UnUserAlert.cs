/*
 * Popup that renames itself UnUserAlert, centers itself under ui_popup_place, shows the text given
 * to SetMessage and destroys itself on OK.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// クリスタル未保有通知ウィンドウ
/// </summary>
public class UnUserAlert : MonoBehaviour {

	public Text message;

	
	// Use this for initialization
	void Start () {
		this.name = "UnUserAlert";

		transform.SetParent(GameObject.Find("ui_popup_place").transform);

		//ウィンドウ位置定義
		transform.localPosition = Vector2.zero;
		transform.localScale = Vector2.one;
	}

	public void SetMessage(string text){
		// Only assigns the Text field, so it can be called before Start.
		message.text = text;
	}
	
	// OKボタンが押された時の処理。--ウィンドウ削除
	public void SelectOK() {
		//ウィンドウ削除			
		Destroy (this.gameObject);
	}
}
