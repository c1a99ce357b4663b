using UnityEngine;

// PENDING (issue 9): placeholder so the build compiles; replaced by the real class.
public class EventOpponentAction : EventAction {
	public void SetMiniChara (string no) { throw new System.NotImplementedException (); }
}
