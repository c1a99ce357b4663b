/*
 * Downloads three small text resources at start, one coroutine each, and exposes the results as
 * public fields: ad identifiers for the schedule and adventure screens, and two display counts.
 * The coroutines run independently, so each field keeps its default until its own download
 * finishes. A download error or a blank body falls back to a fixed value.
 */
using UnityEngine;
using System.Collections;


public class AdController : MonoBehaviour {
	
	public string scheduleAd;
	public string adventureAd;
	public int viewCount;
	public int advViewCount;

	string adFile;
	string adCountFile;
	string adAdvCountFile;
	
	// Use this for initialization
	void Start () {
		adFile = Constant.AD_CTRL;
		adCountFile = Constant.AD_VIEW_COUNT;
		adAdvCountFile = Constant.AD_ADV_VIEW_COUNT;
		
		StartCoroutine("GetAdController");
		StartCoroutine("GetAdViewCount");
		StartCoroutine("GetAdAdvViewCount");
	}
	
	//広告制御
	IEnumerator GetAdController() {
		WWW www = new WWW(adFile);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) {
			//エラーの場合、通常のすうぱす広告を表示
			scheduleAd = Constant.AD_SURUPASS;
			adventureAd = Constant.AD_SURUPASS;
			yield break;
		}
		if(www.text == null || www.text.Trim() == string.Empty) {
			//何も書ていない場合、通常のすうぱす広告を表示
			scheduleAd = Constant.AD_SURUPASS;
			adventureAd = Constant.AD_SURUPASS;
			yield break;
		}
		// The body must hold exactly two comma-separated values. For example, "a,b" gives
		// scheduleAd "a" and adventureAd "b", while "a" or "a,b,c" falls back to the default for
		// both.
		string[] ad = www.text.Split(',');
		if(ad.Length == 2) {
			scheduleAd = ad[0];
			adventureAd = ad[1];
		} else {
			//キャンペーン情報がおかしな場合は通常のすうぱすが表示されます
			scheduleAd = Constant.AD_SURUPASS;
			adventureAd = Constant.AD_SURUPASS;
		}
	}
	
	//広告表示回数
	IEnumerator GetAdViewCount() {
		WWW www = new WWW(adCountFile);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) {
			//エラーの場合、10回に1回の確率でのぞく
			viewCount = 10;
			yield break;
		}
		if(www.text == null || www.text.Trim() == string.Empty) {
			//何も書ていない場合、10回に1回の確率でのぞく
			viewCount = 10;
			yield break;
		}
		// Non-numeric text makes int.Parse throw, which ends the coroutine with viewCount left at
		// its prior value.
		viewCount = int.Parse(www.text);
	}
	
	IEnumerator GetAdAdvViewCount() {
		WWW www = new WWW(adAdvCountFile);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) {
			//エラーの場合、1戦闘でののぞく
			advViewCount = 1;
			yield break;
		}
		if(www.text == null || www.text.Trim() == string.Empty) {
			advViewCount = 1;
			yield break;
		}
		// The same parsing rule applies here; surrounding whitespace is accepted.
		advViewCount = int.Parse(www.text);
	}
}
