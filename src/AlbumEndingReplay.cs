using UnityEngine;

// PENDING (issue 7): placeholder so the build compiles; replaced by the real class.
public class AlbumEndingReplay : MonoBehaviour {
	public void ReplayEnding (int no, string girlName) { throw new System.NotImplementedException (); }
}
