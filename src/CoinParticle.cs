/*
 * Plays the coin sound each time a particle from this object's system collides with something.
 */
using UnityEngine;

public class CoinParticle : MonoBehaviour {

	void OnParticleCollision (GameObject other) {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.COIN);
	}
}
