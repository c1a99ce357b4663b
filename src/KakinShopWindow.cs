using UnityEngine;

// PENDING (issue 11): placeholder so the build compiles; replaced by the real class.
public class KakinShopWindow : MonoBehaviour {
	public void BuyKakinItemProcess (GameObject item) { throw new System.NotImplementedException (); }
}
