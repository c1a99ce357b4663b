using UnityEngine;

// PENDING (issue 9): placeholder so the build compiles; replaced by the real class.
public class EventAction : MonoBehaviour {
	public enum STAT { STOP, WALK, ATTACK, VICTORY, LOSE }
	public void WalkChara () { throw new System.NotImplementedException (); }
	public void MoveStartPosition () { throw new System.NotImplementedException (); }
	public void ChangeStat (STAT stat) { throw new System.NotImplementedException (); }
	public void Victory () { throw new System.NotImplementedException (); }
	public void Lose () { throw new System.NotImplementedException (); }
	public void StopJump () { throw new System.NotImplementedException (); }
	public void StopChara () { throw new System.NotImplementedException (); }
}
