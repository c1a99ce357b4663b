/*
 * Builds the sell sheet. Awake copies the bag entries with a positive selling_price into
 * sellItemArray and draws the page held in ShopManager.sellPage. ViewItemList clears the scroll
 * content and creates up to Constant.PAGE_ITEM_NUM rows for that page. It names each row by its
 * itemNo, then sizes the panels and shows the previous and next buttons to fit the page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopSellSet : MonoBehaviour {
	private const float SIZE_ITEM_WIDTH = 420.0f;
	private const float SIZE_ITEM_HEIGHT = 100.0f;
	public ItemData itemData;
	public GameObject equipItemList;
	public GameObject othreItemList;
	GameObject scrollBase;
	GameObject scroll;

	GameObject game;
	GameData gameData;

	LocalizeData localize;
	ArrayList sellItemArray;
	ShopManager shopManager;

	void Awake()
	{
		game = GameObject.FindGameObjectWithTag("GameData");
		localize = game.GetComponent<LocalizeData>();
		gameData = game.GetComponent<GameData>();
		// Expects the shop window to exist already under its new name, since this sheet is
		// instantiated from that manager's Start.
		shopManager = GameObject.Find(Constant.GO_MAIN_SHOP_WINDOW).GetComponent<ShopManager>();

		CreateSellItem();
		// The list is drawn in Awake, before Start renames this object "SellSet" and moves it to y
		// 1708.
		ViewItemList(shopManager.sellPage);
	}

	void Start () {
		name = "SellSet";
		transform.localScale = new Vector2(1.0f, 1.0f);
		transform.localPosition = new Vector2(0.0f, 1708.0f);
	}

	void CreateSellItem()
	{
		sellItemArray = new ArrayList();
		for(int i = 0; i < gameData.itemList.Count; i++) {
			// The filter runs once per sheet; ShopManager rebuilds the sheet after each sale, so
			// the list stays current.
			if((gameData.itemList[i] as SaveData.MyItemData).itemDetail.selling_price > 0) { //売れるのだけ
				sellItemArray.Add(gameData.itemList[i]);
			}
		}
	}

	public void ViewItemList(int page)
	{
		// Stored first so that the pager buttons work out the neighbouring page from the page now
		// shown.
		shopManager.sellPage = page;
		scrollBase = transform.Find ("sellItemScrollBase").gameObject;
		scroll = transform.Find ("sellItemScrollBase/sellItemScroll").gameObject;

		// Destroy is deferred to the end of the frame, so the old rows are still under scroll
		// while the new ones are added.
		foreach(Transform child in scroll.transform) {
			Destroy(child.gameObject);
		}

		// Page p covers indices PAGE_ITEM_NUM*(p-1) up to PAGE_ITEM_NUM*p-1. With 10 per page and
		// 23 items, page 3 shows indices 20 to 22.
		for(int i = Constant.PAGE_ITEM_NUM * (page - 1); i < sellItemArray.Count; i++) {
			if (i < (Constant.PAGE_ITEM_NUM * page)) {
				GameObject citem;
				if((sellItemArray[i] as SaveData.MyItemData).itemDetail.item_type == 0) {
					citem = (GameObject)Instantiate(equipItemList);
					ViewEquipItemData(citem, (sellItemArray[i] as SaveData.MyItemData));
				} else {
					citem = (GameObject)Instantiate(othreItemList);
					ViewOthreItemData(citem, (sellItemArray[i] as SaveData.MyItemData));
				}
				
				// ShopManager.SellItemProcess parses this name back into an itemNo, so it must
				// stay the bare number.
				citem.name = (sellItemArray[i] as SaveData.MyItemData).itemNo.ToString();

				citem.transform.SetParent(scroll.transform);
			}
		}

		// Page 1 hides the previous button; with more items than one page, the base gets 50 extra
		// height while the scroll holds exactly one page.
		if (page == 1){
			if(sellItemArray.Count > Constant.PAGE_ITEM_NUM) {
				scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM +50);
				scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);
				scrollBase.transform.Find ("previous").gameObject.SetActive(false);
				scrollBase.transform.Find ("next").gameObject.SetActive(true);
			} else {
				scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * sellItemArray.Count);
				scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * sellItemArray.Count);
				scrollBase.transform.Find ("previous").gameObject.SetActive(false);
				scrollBase.transform.Find ("next").gameObject.SetActive(false);
			}
			scroll.transform.localPosition = Vector2.zero;
	
		} else {
			if(sellItemArray.Count > (Constant.PAGE_ITEM_NUM * page)){
				// Middle pages show both buttons, and the base gets a whole extra row height of
				// 100.
				scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM + SIZE_ITEM_HEIGHT);
				scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);
				scrollBase.transform.Find ("previous").gameObject.SetActive(true);
				scrollBase.transform.Find ("next").gameObject.SetActive(true);
			} else {
				// The last page sizes to the remaining rows plus 50. With 23 items and 10 per
				// page, page 3 has 3 rows, giving 300 for the scroll and 350 for the base.
				scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (sellItemArray.Count - Constant.PAGE_ITEM_NUM * (page - 1)) + 50.0f);
				scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (sellItemArray.Count - Constant.PAGE_ITEM_NUM * (page - 1)));
				scrollBase.transform.Find ("previous").gameObject.SetActive(true);
				scrollBase.transform.Find ("next").gameObject.SetActive(false);
			}

			// On later pages the rows shift down 50, matching the extra height given to the base.
			scroll.transform.localPosition = new Vector2(0.0f, -50.0f);
		}
		scrollBase.transform.localPosition = new Vector2(-12.0f, 200f); 
	}
	
	void ViewEquipItemData(GameObject itemListObj, SaveData.MyItemData itemData) {
		itemListObj.transform.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);
		itemListObj.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;
		itemListObj.transform.Find("str_num").GetComponent<Text>().text = itemData.itemDetail.up_str.ToString();
		itemListObj.transform.Find("int_num").GetComponent<Text>().text = itemData.itemDetail.up_int.ToString();
		itemListObj.transform.Find("dex_num").GetComponent<Text>().text = itemData.itemDetail.up_dex.ToString();
		itemListObj.transform.Find("apl_num").GetComponent<Text>().text = itemData.itemDetail.up_apl.ToString();
		itemListObj.transform.Find("mrl_num").GetComponent<Text>().text = itemData.itemDetail.up_mrl.ToString();
		itemListObj.transform.Find("price").GetComponent<Text>().text = itemData.itemDetail.selling_price.ToString("n0");
		// The equipped marker is only ever switched on, so unequipped rows keep the prefab's
		// default.
		if(itemData.equiped) {
			itemListObj.transform.Find("equiped").GetComponent<Image>().enabled = true;
		}
	}

	void ViewOthreItemData(GameObject itemListObj, SaveData.MyItemData itemData) {
		itemListObj.transform.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);
		itemListObj.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;
		itemListObj.transform.Find("description").GetComponent<Text>().text = itemData.itemDetail.description;
		itemListObj.transform.Find("price").GetComponent<Text>().text = itemData.itemDetail.selling_price.ToString("n0");
	}
}
