/*
 * Runs the shop window. It creates a buy sheet and a sell sheet under baseTrans, and slides one in
 * and the other out with iTween when a tab is pressed. When a row reports a click, the manager
 * checks it and spawns either a notice or a confirmation dialog. The dialog's OK calls BuyItem or
 * SellItem back by name. Those methods update money and item lists in GameData, save, then destroy
 * and rebuild the sheets so they show the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShopManager : MonoBehaviour {
	private const float POSITION_ACTIVE_X = 0.0f;
	private const float POSITION_PASSIVE_X_L = -500.0f;
	private const float POSITION_PASSIVE_X_R = 500.0f;
	private const float POSITION_PASSIVE_Y_UPPER = 1708.0f;
	private const float POSITION_PASSIVE_Y_BOTTOM = -1708.0f;
	private const float WINDOW_MOVE_SPEED = 0.3f;
	/// <summary>
	/// Indexes into tabBuySprites and tabSellSprites: element 0 is the selected look, element 1 the
	/// unselected one.
	/// </summary>
	private const int TAB_ON = 0;
	private const int TAB_OFF = 1;

	public GameObject buySet;
	public GameObject sellSet;
	public GameObject shortageAlert;
	public GameObject buyAlert;
	public GameObject sellAlert;

	GameObject game;
	GameData gameData;
	public Transform baseTrans;
	LocalizeData localize;
	ItemController itemController;
	ACTIVE_SHEET activeSheet;
	GameObject sheet_buy;
	GameObject sheet_sell;

	public Image tabBuyImage;
	public Image tabSellImage;
	public Sprite[] tabBuySprites;
	public Sprite[] tabSellSprites;

	/// <summary>
	/// The current sell-list page, counted from 1; ShopSellSet.ViewItemList writes it and the pager
	/// buttons read it.
	/// </summary>
	public int sellPage = 1;

	void Awake()
	{
		// This renaming is what lets ShopAlert, ShopProcess, ShopSellSet and ShopPagerButton find
		// the window with GameObject.Find, so it happens in Awake, before the sheets are created
		// in Start.
		name = Constant.GO_MAIN_SHOP_WINDOW;
		game = GameObject.FindGameObjectWithTag("GameData");
		localize = game.GetComponent<LocalizeData>();
		gameData = game.GetComponent<GameData>();

		itemController = game.GetComponent<ItemController>();
	}

	void Start()
	{
		activeSheet = ACTIVE_SHEET.BUY;
		MakeTwoSheets();

		FadeInSheet(sheet_buy, false);

		FadeInWindow();
	}

	public void SelectWindowBuy()
	{
		// The sound plays even when the buy tab is already active and nothing else changes.
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		if(activeSheet == ACTIVE_SHEET.BUY) {
			return;
		}
		
		if(GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("ShopBuy");
		}

		FadeOutSheet(sheet_sell);
		FadeInSheet(sheet_buy, false);

		activeSheet = ACTIVE_SHEET.BUY;
		
		tabBuyImage.sprite = tabBuySprites[TAB_ON];
		tabSellImage.sprite = tabSellSprites[TAB_OFF];
	}

	public void SelectWindowSell()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		if(activeSheet == ACTIVE_SHEET.SELL) {
			return;
		}

		if(GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("ShopSell");
		}

		FadeOutSheet(sheet_buy);
		FadeInSheet(sheet_sell, false);

		activeSheet = ACTIVE_SHEET.SELL;

		tabBuyImage.sprite = tabBuySprites[TAB_OFF];
		tabSellImage.sprite = tabSellSprites[TAB_ON];
	}
	void MakeTwoSheets()
	{
		MakeBuySheet();
		MakeSellSheet();
	}
	void MakeBuySheet()
	{
		sheet_buy = (GameObject)Instantiate(buySet);
		sheet_buy.transform.SetParent(baseTrans);
		sheet_buy.SetActive(false);
	}
	void MakeSellSheet()
	{
		sheet_sell = (GameObject)Instantiate(sellSet);
		sheet_sell.transform.SetParent(baseTrans);
		sheet_sell.SetActive(false);
	}

	/// <summary>
	/// Activates the sheet, places it at y 1708 and tweens it to y 0 over 0.3 seconds; with flg
	/// true, CreateSellShopData on this object runs once the move finishes.
	/// </summary>
	void FadeInSheet(GameObject obj, bool flg)
	{
		obj.SetActive(true);
		obj.transform.localPosition = new Vector2(POSITION_ACTIVE_X, POSITION_PASSIVE_Y_UPPER);
		Hashtable ht = new Hashtable();
		ht.Add("y", 0f);
		ht.Add("time", WINDOW_MOVE_SPEED);
		ht.Add("easetype", iTween.EaseType.easeInOutExpo);
		if(flg) {
			ht.Add("oncompletetarget",gameObject);
			ht.Add("oncomplete", "CreateSellShopData");
			ht.Add("oncompleteparams", obj);
		}
		ht.Add("islocal", true);
		iTween.MoveTo(obj, ht);
	}

	void FadeOutSheet(GameObject obj)
	{
		Hashtable ht = new Hashtable();
		ht.Add("y", POSITION_PASSIVE_Y_BOTTOM);
		ht.Add("time",WINDOW_MOVE_SPEED);
		ht.Add("easetype", iTween.EaseType.easeInOutExpo);
		ht.Add("islocal", true);
		iTween.MoveTo(obj, ht);
	}
	void HideSheet(GameObject obj)
	{

	}

	void CreateSellShopData()
	{
		// Relies on the current sell sheet having been renamed "SellSet" in its Start, and redraws
		// it at the stored page.
		GameObject.Find("SellSet").GetComponent<ShopSellSet>().ViewItemList(sellPage);
	}

	void FadeInWindow() {
		Hashtable ht = new Hashtable();
		ht.Add("y",   POSITION_PASSIVE_Y_UPPER);
		ht.Add("time",       WINDOW_MOVE_SPEED);
		ht.Add("easetype",   iTween.EaseType.easeInOutExpo);
		ht.Add("islocal",    true);
		iTween.MoveFrom(gameObject, ht);
    }

	void FadeOutWindow() {
		Hashtable ht = new Hashtable();
		ht.Add("y",   POSITION_PASSIVE_Y_BOTTOM);
		ht.Add("time",       WINDOW_MOVE_SPEED);
		ht.Add("easetype",   iTween.EaseType.easeInOutExpo);
		ht.Add("oncompletetarget",gameObject);
		ht.Add("oncomplete", "DestroyWindow");
		ht.Add("islocal",    true);
		iTween.MoveTo(gameObject, ht);
    }

	void DestroyWindow()
	{
		Destroy(gameObject);
	}

	public void BuyItemProcess(GameObject obj)
	{
		SaveData.MyItemData itemData = obj.GetComponent<ShopItemData>().shopItem;
		// Money is checked first, so a player short of money sees that notice regardless of the
		// bag.
		if(gameData.money < itemData.itemDetail.buying_price) {
			GameObject objAlert = (GameObject)Instantiate(shortageAlert);
			objAlert.transform.SetParent(gameObject.transform);
			objAlert.transform.localScale = new Vector2(1.0f, 1.0f);
			objAlert.GetComponent<ShopAlert>().text.text = "お金が足りません。";
		} else {
			// With enough money, the result of itemController.IsItemMax decides between the
			// bag-full notice and the buy confirmation.
			if(!itemController.IsItemMax()) {
				GameObject objAlert = (GameObject)Instantiate(shortageAlert);
				objAlert.transform.SetParent(gameObject.transform);
				objAlert.transform.localScale = new Vector2(1.0f, 1.0f);
				objAlert.GetComponent<ShopAlert>().text.text = "カバンが一杯です。";
			} else {
				GameObject objAlert = (GameObject)Instantiate(buyAlert);
				// The confirmation dialog receives the row's item, and its OK sends that item back
				// to BuyItem.
				objAlert.SendMessage("SetBuyItemMsg", itemData);
			}
		}
	}

	public void SellItemProcess(GameObject obj)
	{
		// The clicked object's name must be an item number, as ShopSellSet names its rows;
		// int.Parse throws on anything else.
		int itemNo = int.Parse(obj.name);
		SaveData.MyItemData itemData = GetItemData(itemNo, gameData.itemList);
		// Equipped items only get an explanatory notice; all other items open the sale dialog.
		if(itemData.equiped) {
			GameObject objAlert = (GameObject)Instantiate(shortageAlert);
			objAlert.transform.SetParent(gameObject.transform);
			objAlert.transform.localScale = new Vector2(1.0f, 1.0f);
			objAlert.GetComponent<ShopAlert>().text.text = "装備中のアイテムです。\r\n装備から外して売却してください。";
		} else {
			GameObject objAlert = (GameObject)Instantiate(sellAlert);
			objAlert.SendMessage("SetSellItemMsg", itemData);
		}
	}

	/// <summary>
	/// Linear search by itemNo that returns the first match, or null when nothing matches.
	/// </summary>
	SaveData.MyItemData GetItemData(int itemNo, ArrayList procItemList)
	{
		for(int i = 0; i < procItemList.Count; i++) {
			if(itemNo == (procItemList[i] as SaveData.MyItemData).itemNo) {
				return (procItemList[i] as SaveData.MyItemData);
			}
		}

		return null;
	}

	public void BuyItem(SaveData.MyItemData itemData)
	{
		// Money and bag change first; then only the first stock entry with a matching itemNo is
		// removed.
		gameData.money -= itemData.itemDetail.buying_price;
		itemController.LootItemToBag (itemData);
		for(int i = 0; i < gameData.shopItemList.Count; i++) {
			if (itemData.itemNo == (gameData.shopItemList[i] as SaveData.MyItemData).itemNo) {
				gameData.shopItemList.RemoveAt (i);
				break;
			}
		}
		gameData.SaveAllData ();

		// Both sheets are rebuilt because a purchase changes the bag, which the sell sheet lists;
		// the new sheets stay inactive until FadeInSheet.
		RemakeBuySheet ();
		RemakeSellSheet ();
		FadeInSheet (sheet_buy, false);
	}

	public void SellItem(SaveData.MyItemData itemData)
	{
		// Adds selling_price, removes the first bag entry with the same itemNo, then saves.
		gameData.money += itemData.itemDetail.selling_price;
		for(int i = 0; i < gameData.itemList.Count; i++) {
			if (itemData.itemNo == (gameData.itemList[i] as SaveData.MyItemData).itemNo) {
				gameData.itemList.RemoveAt (i);
				break;
			}
		}
		gameData.SaveAllData ();
		RemakeSellSheet ();
		// With flg true, the redraw at sellPage runs after the slide-in, through
		// CreateSellShopData.
		FadeInSheet (sheet_sell, true);
	}

	void RemakeBuySheet()
	{
		DestroyBuySheet();
		MakeBuySheet();
	}

	void RemakeSellSheet()
	{
		DestroySellSheet();
		MakeSellSheet();
	}

	void DestroyBuySheet()
	{
		Destroy(sheet_buy);
	}

	void DestroySellSheet()
	{
		Destroy(sheet_sell);
	}

	private enum ACTIVE_SHEET
	{
		BUY,
		SELL,
	}
}
