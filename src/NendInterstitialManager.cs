/*
 * Loads a nend interstitial at start using the Android key and spot ID, unless the ad-off
 * preference is set. The adventure entry point shows it on every call; the schedule entry point
 * shows it only on every viewCount-th call.
 */
using UnityEngine;
using NendUnityPlugin.AD;

public class NendInterstitialManager : MonoBehaviour
{
    const string API_KEY_ANDROID = "YOUR_NEND_ANDROID_API_KEY";
    const string API_KEY_IOS = "YOUR_NEND_IOS_API_KEY";

    const string SPOT_ID_ANDROID = "YOUR_NEND_ANDROID_SPOT_ID";
    const string SPOT_ID_IOS = "YOUR_NEND_IOS_SPOT_ID";

    int countInter;

	void Start()
	{
		//インタースティシャル広告の読み込み処理
		if(PlayerPrefs.GetInt ("koukokuflg" ,0)==1) {
			Destroy (gameObject);
			return;
		}
        NendAdInterstitial.Instance.Load(API_KEY_ANDROID, SPOT_ID_ANDROID);
	}
	
	public void ViewInterstatial_Adv () {
			NendAdInterstitial.Instance.Show();
	}

	public void ViewInterstatial_Schedule (int viewCount) {
		countInter++;
		// With viewCount 3, the ad shows on the 3rd, 6th and 9th calls, because the counter keeps
		// running across calls.
		if(countInter % viewCount == 0) {
			NendAdInterstitial.Instance.Show();
		}
	}
}
