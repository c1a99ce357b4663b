using UnityEngine;

/// <summary>
/// アイテム消耗品ウィンドウ内のスクリプト
/// </summary>
public class ItemUseSet : MonoBehaviour {
	void Awake() {

	}

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector2 (1.0f, 1.0f);
		// Fixed local offset of 1708 on y inside the parent, set once in Start.
		transform.localPosition = new Vector3 (0f, 1708f);
	}
}
