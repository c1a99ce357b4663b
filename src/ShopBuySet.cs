/*
 * Builds the buy sheet. It gathers every catalogue entry with shop_type 1 and rerolls six stock
 * items when the stored year-month key differs from the current one. It then sorts the stock by
 * item_cd and creates one row per item under scrollBase. The stock lives in gameData.shopItemList,
 * so it survives sheet rebuilds, and ShopManager.BuyItem removes bought entries from it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShopBuySet : MonoBehaviour
{
	private const float SIZE_ITEM_WIDTH = 420.0f;
	private const float SIZE_ITEM_HEIGHT = 100.0f;
	private const int BUY_ITEM_NUM = 6;

	public ItemData itemData;
	public GameObject itemList;
	public GameObject itemOtherList;
	public GameObject scrollBase;

	GameObject game;
	GameData gameData;
	LocalizeData localize;

	ArrayList shopItem = new ArrayList();
	
	void Awake()
	{
		game = GameObject.FindGameObjectWithTag("GameData");
		localize = game.GetComponent<LocalizeData>();
		gameData = game.GetComponent<GameData>();
	}
	
	void Start()
	{
		transform.localScale = new Vector2(1.0f, 1.0f);
		transform.localPosition = new Vector2(0.0f, 1708.0f);

		for(int i = 0; i < itemData.sheets[0].list.Count; i++) {
			if(itemData.sheets[0].list[i].shop_type == 1) {
				shopItem.Add(itemData.sheets[0].list[i]);
			}
		}

		// The key is plain concatenation, so year 3 and month 4 give "34"; the stock is
		// regenerated only when this key changes.
		string date = gameData.year.ToString() + gameData.month.ToString();
		if(date != gameData.shopYearMonth) {
			gameData.shopItemList = new ArrayList();
			gameData.shopYearMonth = gameData.year.ToString() + gameData.month.ToString();
			for(int i = 0; i < BUY_ITEM_NUM; i++) {
				SaveData.MyItemData newitem = new SaveData.MyItemData();
				// Each pick is removed from the candidates, so the six items are distinct. This
				// needs at least six shop_type 1 entries, because once the list is empty, index 0
				// is out of range.
				int rand = Random.Range(0, shopItem.Count);
				newitem.itemDetail = shopItem[rand] as ItemData.Param;
				shopItem.RemoveAt(rand);
				gameData.shopItemList.Add(newitem);
			}
		}

		SortArray(gameData.shopItemList);
		ViewShopItem();
		scrollBase.transform.localPosition = new Vector2(-12.0f, 196.0f);
	}

	void ViewShopItem()
	{
		// Content height grows by 100 per row, so six rows give a 420 by 600 area.
		scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * gameData.shopItemList.Count);
		for(int i = 0; i < gameData.shopItemList.Count; i++) {
			SaveData.MyItemData itemData = gameData.shopItemList[i] as SaveData.MyItemData;
			GameObject Citem = null;
			// item_type 0 gets the stat-row prefab with five bonus columns; any other type gets
			// the description prefab.
			if(itemData.itemDetail.item_type == 0) {
				Citem = (GameObject)Instantiate(itemList);
				// The row carries its item so that ShopManager.BuyItemProcess can read it back
				// from the clicked object.
				Citem.GetComponent<ShopItemData>().shopItem = itemData;
				Citem.name = "shopitem_" + i.ToString();
				Citem.transform.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);
				Citem.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;
				Citem.transform.Find("str_num").GetComponent<Text>().text = itemData.itemDetail.up_str.ToString();
				Citem.transform.Find("int_num").GetComponent<Text>().text = itemData.itemDetail.up_int.ToString();
				Citem.transform.Find("dex_num").GetComponent<Text>().text = itemData.itemDetail.up_dex.ToString();
				Citem.transform.Find("apl_num").GetComponent<Text>().text = itemData.itemDetail.up_apl.ToString();
				Citem.transform.Find("mrl_num").GetComponent<Text>().text = itemData.itemDetail.up_mrl.ToString();
				Citem.transform.Find("price").GetComponent<Text>().text = itemData.itemDetail.buying_price.ToString("n0");
			} else {
				Citem = (GameObject)Instantiate(itemOtherList);
				Citem.GetComponent<ShopItemData>().shopItem = itemData;
				Citem.name = "shopitem_" + i.ToString();
				Citem.transform.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);
				Citem.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;
				Citem.transform.Find("description").GetComponent<Text>().text = itemData.itemDetail.description;
				Citem.transform.Find("price").GetComponent<Text>().text = itemData.itemDetail.buying_price.ToString("n0");
			}
			Citem.transform.SetParent(scrollBase.transform);
		}
	}

	/// <summary>
	/// Bubble sort, ascending by item_cd. Each pass carries the smallest remaining code from the
	/// end down to index i, so codes 5,2,9 become 2,5,9. The strict comparison keeps equal codes in
	/// their existing order.
	/// </summary>
	void SortArray(ArrayList ary)
	{
		for (int i = 0; i < ary.Count - 1; i++)
		{
			for (int j = ary.Count - 1; j > i; j--)
			{
				SaveData.MyItemData itemData = (SaveData.MyItemData)ary[j];
				SaveData.MyItemData prevData = (SaveData.MyItemData)ary[j - 1];

				if (itemData.itemDetail.item_cd < prevData.itemDetail.item_cd)
				{
					Swap(ary, j, j - 1);
				}

			}
		}
	}

	void Swap(ArrayList ary, int a, int b)
	{
		SaveData.MyItemData tmp = (SaveData.MyItemData)ary[a];
		ary[a] = ary[b];
		ary[b] = tmp;
	}
}
