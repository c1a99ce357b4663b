/*
 * Destroys its own object in the first frame when the effect's particle system is no longer alive.
 */
using UnityEngine;

public class ReverseEffect : MonoBehaviour {

    public GameObject effect;
	
    void Update () {
        if (!effect.GetComponent<ParticleSystem>().IsAlive()) {
            Destroy(gameObject);
        }
	}
}
