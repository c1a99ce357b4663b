using UnityEngine;

//指定した時間後に自分を削除するだけのスクリプト
//パーティクルが消える時に使用する

public class EffectManager : MonoBehaviour {
	/// <summary>
	/// Seconds until the object is destroyed.
	/// </summary>
	public float vanishTime;
	// Use this for initialization
	void Start () {
		// Destroy with a delay schedules removal once, at start, without any per-frame check.
		Destroy (gameObject, vanishTime);
	}
	
}
