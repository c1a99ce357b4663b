using UnityEngine;

/// <summary>
/// 選んだアイテム情報をウィンドウに伝える
/// </summary>
public class ItemProcess : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector2 (1.0f, 1.0f);
	}

	public void SelectItem() {
		// Passes this item's own GameObject to the window's ItemProcess method by name. Throws if
		// no object has that window name.
		GameObject.Find(Constant.GO_MAIN_ITEM_WINDOW).SendMessage ("ItemProcess", this.gameObject);
	}
}
