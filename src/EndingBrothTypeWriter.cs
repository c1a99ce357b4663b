using UnityEngine;

// PENDING (issue 8): placeholder so the build compiles; replaced by the real class.
public class EndingBrothTypeWriter : MonoBehaviour {
	public void initMessage (string[] msgText) { throw new System.NotImplementedException (); }
	public void StartMessage () { throw new System.NotImplementedException (); }
}
