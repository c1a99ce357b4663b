/*
 * Lets a list row's button hand its own GameObject to ShopManager, which reads the item from it.
 */
using UnityEngine;

public class ShopProcess : MonoBehaviour {

	void Start () {
		transform.localScale = new Vector2 (1, 1);
	}

	public void BuyItem()
	{
		GameObject.Find (Constant.GO_MAIN_SHOP_WINDOW).SendMessage ("BuyItemProcess", gameObject);
	}

	public void SellItem()
	{
		GameObject.Find (Constant.GO_MAIN_SHOP_WINDOW).SendMessage ("SellItemProcess", gameObject);
	}
}
