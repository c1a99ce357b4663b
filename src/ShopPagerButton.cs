/*
 * Pager buttons on the sell sheet. Each asks ShopSellSet to show the page after or before
 * ShopManager.sellPage, and ViewItemList stores the new page back.
 */
using UnityEngine;

public class ShopPagerButton : MonoBehaviour {

	ShopSellSet shopSellSet;
	ShopManager shopManager;

	void Start()
	{
		shopManager = GameObject.Find(Constant.GO_MAIN_SHOP_WINDOW).GetComponent<ShopManager>();
		shopSellSet = GameObject.Find("SellSet").GetComponent<ShopSellSet>();
	}

	public void NextPage()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		shopSellSet.ViewItemList(shopManager.sellPage +1);
	}

	public void PreviousPage()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		shopSellSet.ViewItemList(shopManager.sellPage -1);
	}
}
