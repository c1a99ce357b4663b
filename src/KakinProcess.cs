using UnityEngine;
/// <summary>
/// 課金ショップの商品ボタン。購入処理をショップウィンドウに伝える
/// </summary>
public class KakinProcess : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector2 (1.0f, 1.0f);
	}

	public void BuyItem() {
		// Passes this button's GameObject to the shop window's BuyKakinItemProcess by name. Throws
		// if the shop window is not open.
		GameObject.Find(Constant.GO_MAIN_KAKINSHOP_WINDOW).SendMessage("BuyKakinItemProcess", this.gameObject);
	}
}
