using UnityEngine;

// PENDING (issue 10): placeholder so the build compiles; replaced by the real class.
public class CrystalShop : MonoBehaviour {
	public void ShowCrystalRewardWindow () { throw new System.NotImplementedException (); }
}
