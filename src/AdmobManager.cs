/*
 * Keeps one AdMob interstitial alive across scene loads unless the ad-off preference is set.
 * Closing a shown ad triggers a fresh load.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour {
	const int VIEWCOUNT = 10;
	
	InterstitialAd interstitial; //インタースティシャル
	
	//インタースティシャル表示回数
	int countInter;
	
	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.GetInt ("koukokuflg" ,0)==1) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		MakeInterstatial();
	}
	
	void MakeInterstatial () {
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		interstitial.AdClosed += HandleInterstitialClosed;
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	//インタースティシャル表示：探索
	public void ShowInterstatial(int viewCount) {
		if(interstitial.IsLoaded ()) {
			countInter++;
			// An ad shows only on every viewCount-th call made while one is loaded. With viewCount
			// 10, the 10th and 20th such calls show. Calls made while nothing is loaded do not
			// count.
			if(countInter % viewCount == 0) {
				interstitial.Show();
			}
			
		}
	}

	/// <summary>
	/// Shows whenever an ad is loaded and leaves the counter untouched.
	/// </summary>
	public void ShowInterstatialForAdventure() {
		if(interstitial.IsLoaded ()) {
			interstitial.Show();
		}
	}
	//リロード
	public void HandleInterstitialClosed (object sender, System.EventArgs args) {
		// Each closed ad is released and replaced by a fresh load request.
		interstitial.Destroy();
		MakeInterstatial();
	}
}
