using UnityEngine;

// PENDING (issue 9): placeholder so the build compiles; replaced by the real class.
public class EventDanceManager : MonoBehaviour {
	public void StartDance () { throw new System.NotImplementedException (); }
	public void EndDance () { throw new System.NotImplementedException (); }
}
