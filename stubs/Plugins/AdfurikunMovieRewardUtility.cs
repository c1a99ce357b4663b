// Stand-in for the Adfurikun movie reward plug-in's component on the object tagged MovieReward:
// a movie is always ready, and playing it reports START, then COMPLETE, to the source object's
// MovieRewardCallback as ArrayList { (int)status, slot id, ad network name }.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus { START, FINISH, COMPLETE, PREPARE }

	const string SlotId = "stand-in-slot";
	const string Network = "stand-in-network";
	GameObject source;

	public void setMovieRewardSrcObject(GameObject obj) { source = obj; }

	public bool isPreparedMovieReward() { return true; }

	public void playMovieReward() {
		Host.Print("movie reward: playing");
		Report(ADF_MovieStatus.START);
		Report(ADF_MovieStatus.COMPLETE);
	}

	void Report(ADF_MovieStatus status) {
		if (source != null) source.SendMessage("MovieRewardCallback", new ArrayList { (int)status, SlotId, Network });
	}
}
