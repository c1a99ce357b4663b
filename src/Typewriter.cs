using UnityEngine;

// PENDING (issue 9): placeholder so the build compiles; replaced by the real class.
public class Typewriter : MonoBehaviour {
	public void initMessage (string[] msgText) { throw new System.NotImplementedException (); }
	public void StartMessage () { throw new System.NotImplementedException (); }
	public void InitEventBattleFlg () { throw new System.NotImplementedException (); }
}
