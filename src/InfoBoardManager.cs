/*
 * Fetches the news file and, only when there is no usable news, the ad URL and ad text; it then
 * builds the info popup when the button is pressed. CheckNewInfo picks the Android file URLs and
 * starts GetInfoForNetwork, which sets newInfoFlg, koukokuSuccessFlg and the button's animation
 * trigger. SelectInfoButton reads those flags later, so what it shows depends on how far the
 * coroutine has got. The first line of the news file is its version, which is compared with the
 * value stored in PlayerPrefs and saved back to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 告知ニュースや広告情報取得用のマネージャ
/// </summary>
public class InfoBoardManager : MonoBehaviour {
	
	public GameObject infoBoardPref;

	private string NEWINFO_SAVEFILE = "newinfo";
	private string newInfoVersion;
	public GameObject button;
	private bool newInfoFlg;
	private bool koukokuSuccessFlg;
	private float timeOut = 3.0f;
	private string[] newInfoStringArray;
	private string koukoku_description_file;
	private string[] koukoku_description;

	private string koukoku_url_file;
	private string koukoku_url;

	//新着情報チェック
	public void CheckNewInfo(){
		string urlstr = string.Empty;                
		
		//リリース情報
		urlstr = Constant.NEW_INFO_FILE_ANDROID;
		koukoku_description_file = Constant.KOUKOKU_DESC_FILE_ANDROID;
		koukoku_url_file = Constant.KOUKOKU_URL_FILE_ANDROID;
		
		// Started by name, so the string must match the coroutine method's name exactly.
		StartCoroutine ("GetInfoForNetwork",urlstr);
	}

	private IEnumerator GetInfoForNetwork(string newInfoFileUrl){
		WWW www = new WWW(newInfoFileUrl);
		yield return www;

		newInfoVersion = string.Empty;
		koukokuSuccessFlg = false;
		newInfoFlg = true;
		if (!string.IsNullOrEmpty (www.error)) {
			NonActiveInfoButton();
			newInfoFlg = false;
		}

		// テキストを取得して変数に格納
		if (newInfoFlg) {
			if (www.text == null || www.text.Trim () == string.Empty) {
				NonActiveInfoButton();
				newInfoFlg = false;
			} else {
				newInfoFlg = true;
				newInfoStringArray = www.text.Split ('\n');
				newInfoVersion = newInfoStringArray [0];

				// The button plays NewInfo only when the first line differs from the version saved
				// by SelectInfoButton; an unset key returns an empty string, so any first-time
				// news counts as new.
				if (newInfoStringArray [0] == PlayerPrefs.GetString (NEWINFO_SAVEFILE, string.Empty)) {
					NonActiveInfoButton ();
				} else {
					ActiveInfoButton ();
				}
			}
		}
		// Ads are fetched only when the news request failed or returned blank text; a failure at
		// any later step stops the coroutine with koukokuSuccessFlg still false.
		if (!newInfoFlg) {
			//広告情報の初期化
			www = new WWW (koukoku_url_file);
			yield return www;

			koukoku_url = string.Empty;
			if (!string.IsNullOrEmpty (www.error)) {
				yield break;
			}
			
			if (www.text == null || www.text.Trim () == string.Empty) {
				yield break;
			}
			
			koukoku_url = www.text;

			//コメントの読み込み
			if (koukoku_url != string.Empty) {
				www = new WWW (koukoku_description_file);
				yield return www;

				if (!string.IsNullOrEmpty (www.error)) {
					yield break;
				}
			
				if (www.text == null || www.text.Trim () == string.Empty) {
					yield break;
				}
				
				koukoku_description = www.text.Split ('\n');
				koukokuSuccessFlg = true;
			}
		}
	}

	// 新着情報ボタンの表示を切り替える
	private void NonActiveInfoButton(){
		button.GetComponent<Animator>().SetTrigger("Normal");
	}	
	
	private void ActiveInfoButton(){
		button.GetComponent<Animator>().SetTrigger("NewInfo");
	}

	//新着情報ボタンが押された時の処理
	public void SelectInfoButton(){
		GameObject infoWindow = Instantiate (infoBoardPref);
		NonActiveInfoButton ();
		// Saving the shown version here makes the next check find a match and play the Normal
		// trigger.
		PlayerPrefs.SetString(NEWINFO_SAVEFILE, newInfoVersion);
		PlayerPrefs.Save ();

		// A loaded ad takes precedence; otherwise MakeInfoBoard receives newInfoFlg and hides the
		// paper object when it is false.
		if (koukokuSuccessFlg) {
			infoWindow.GetComponent<InfoBoard>().MakeKoukokuBoard(koukoku_url, koukoku_description);
		} else {
			infoWindow.GetComponent<InfoBoard>().MakeInfoBoard(newInfoFlg, newInfoStringArray);
		}
	}
}
