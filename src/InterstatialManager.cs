/*
 * Destroys itself when the ad-off preference equals 1. Otherwise it stays with two public show
 * methods whose bodies are empty, so calling them has no effect.
 */
using UnityEngine;

public class InterstatialManager : MonoBehaviour {
	const string IS_PUBLISHER = "YOUR_PUBLISHER_ID";
	const string IS_MEDIA = "YOUR_MEDIA_ID";
	const string IS_ADV_SPOT = "YOUR_ADV_SPOT_ID";
	const string IS_SCH_SPOT = "YOUR_SCH_SPOT_ID";

	const int VIEWCOUNT = 10;
    
    int countInter;
 
 	void Awake () {
		if(PlayerPrefs.GetInt ("koukokuflg" ,0)==1) {
			Destroy (gameObject);
			return;
		}
	}
	
	public void ViewInterstatial_Adv () {
	}

	public void ViewInterstatial_Schedule (int viewCount) {
	}
}
