// Stand-in for the SuruPass ad plug-in's component on the object tagged SuruPass: it receives
// ShowSchedule by SendMessage and shows an interstitial on every viewCount-th call.
using UnityEngine;

public class SuruPassManager : MonoBehaviour {
	int calls;

	public void ShowSchedule(int viewCount) {
		calls++;
		if (viewCount <= 0) viewCount = 1;
		if (calls % viewCount == 0) Host.Print("ad: surupass interstitial");
	}
}
