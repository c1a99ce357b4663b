/*
 * Shows the news or ad popup. Start parents the window under ui_popup_place and logs the screen,
 * and InfoBoardManager then fills it through MakeInfoBoard or MakeKoukokuBoard. SelectYes opens
 * the stored koukokuUrl, so MakeKoukokuBoard must run before it; SelectNo and CloseWindow remove
 * the window.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 告知ニュースや広告を表示するウィンドウ
/// </summary>
public class InfoBoard : MonoBehaviour {

	public GameObject paparObj;
	public Text messageText;

	//広告制御用
	public GameObject koukokuSet;
	public Text koukokuMsgText;
	string koukokuUrl;

	// Use this for initialization
	void Start () {
		this.name = "InfoBoardWindow";

		transform.SetParent(GameObject.Find("ui_popup_place").transform);
		//ウィンドウ位置定義
		transform.localPosition = Vector2.zero;
		transform.localScale = Vector2.one;

		//GA対応
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("InfoBoard");
		}

	}

	public void MakeInfoBoard(bool msgflg, string[] messages){
		string msgtxt = string.Empty;
		if (msgflg) {
			// Starts at index 1 because element 0 is the version line that InfoBoardManager reads;
			// for lines ["v2","a","b"] the text becomes "a\r\nb\r\n".
			for(int i = 1; i < messages.Length; i++)
			{	
				msgtxt = msgtxt + messages[i] + "\r\n";
			}
		
			messageText.text = msgtxt;
		}else{
			// With no news, the paper object is hidden and the message text is left untouched.
			paparObj.SetActive (false);
		}
	}

	public void MakeKoukokuBoard(string url, string[] messages ){
		koukokuSet.SetActive (true);
		koukokuUrl = url;

		string msg = string.Empty;
		for(int i =0; i < messages.Length; i++){
			msg = msg + messages[i] + "\r\n";
		}
		koukokuMsgText.text = msg;
	}

	//広告はいボタン。 -- ディスクリプションのURLへ移動（広告時）
	public void SelectYes() {
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogEvent("InfoBoard","YES");
		}
		Application.OpenURL (koukokuUrl);
	}

	//戻るボタンが押された時の処理。
	public void SelectNo() {
		// Finding by name works because Start renamed this object to InfoBoardWindow.
		Destroy (GameObject.Find ("InfoBoardWindow"));
	}

	public void CloseWindow() {
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
