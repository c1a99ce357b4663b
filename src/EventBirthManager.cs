/*
 * Shows a paged gift list for a birthday event. It holds a "no present" row, each money amount the
 * player can afford, and the inventory items whose item_type is 2. Start builds the item list once
 * and shows page 1. ViewItemList redraws a page and sizes the panels and the previous/next
 * buttons. Rows are named by gold amount or item number. PresentItem and PresentGold open a
 * confirmation alert, and RemovePresentItem or ExpendGold apply the gift, report it to EventWindow
 * and destroy this window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EventBirthManager: MonoBehaviour {
	/// <summary>
	/// Size of one list row; panel heights are a row count times 73.8.
	/// </summary>
	const float SIZE_ITEM_WIDTH = 343f;
	const float SIZE_ITEM_HEIGHT = 73.8f;
	GameObject game;
	GameData gameData;
	LocalizeData localize;
	
	public GameObject scrollBase;
	public GameObject scroll;
	public GameObject presentItemList;
	public GameObject presentAlert;
	public GameObject presentGoldList;

	ArrayList presentItemArray;
	/// <summary>
	/// Counts the money rows on page 1, not including the "no present" row. Later pages use it to
	/// offset item indices, so page 1 has to be built first.
	/// </summary>
	int goldRowCount;
	int[] presentGold = new int[]{ 500, 1000, 10000 };

	public int presentPage = 1;

	/// <summary>
	/// Stays true until the first ViewItemList call ends; every later call moves scrollBase to (0,
	/// 150).
	/// </summary>
	bool presentItemFirstflg = true;

	void Awake()			
	{
		game = GameObject.FindGameObjectWithTag("GameData");
		localize = game.GetComponent<LocalizeData>();
		gameData = game.GetComponent<GameData>();
	}

	void Start () {
		name = "BirthEvent";
		transform.localPosition = Vector2.zero;
		transform.localScale = Vector2.one;

		CreatePresentArray ();
		ViewItemList (presentPage);
	}

	//presentItemArrayを作成
	void CreatePresentArray()
	{
		presentItemArray = new ArrayList();
		for(int i = 0 ; i < gameData.itemList.Count ; i++){
			//消耗品のみ
			if ((gameData.itemList[i] as SaveData.MyItemData).itemDetail.item_type == 2) {
				presentItemArray.Add(gameData.itemList[i] as SaveData.MyItemData);
			}
		}
	}
	
	/// <summary>
	/// Page 1 holds the "no present" row, j money rows and PAGE_ITEM_NUM - j - 1 items. For
	/// example, with PAGE_ITEM_NUM 10 and money 1500, j is 2, page 1 shows items 0 to 6, and page 2
	/// runs from 10*1-2-1 = 7 up to just before 10*2-2-1 = 17.
	/// </summary>
	public void ViewItemList(int page)
	{
		//前のリスト消去
		foreach (Transform n in scroll.transform) {
			Destroy(n.gameObject);
		}

		presentPage = page;
		// 最初のページだったらお小遣いとばす
		int j = 0;
		if (presentPage == 1) {
			//送らないを入れる
			GameObject tempObj = (GameObject)Instantiate (presentGoldList);
			tempObj.SendMessage ("SetGold", 0);
			tempObj.transform.Find ("icon").gameObject.SetActive (false);
			tempObj.transform.Find ("itemName").GetComponent <Text> ().text = "プレゼントしない";
			// Named "0", the same way a gold row is named by its amount.
			tempObj.name = "0";
			tempObj.transform.SetParent (scroll.transform);

			// Only amounts up to gameData.money get a row; e.g. 1500 offers 500 and 1000 but not
			// 10000.
			for (int i = 0; i < presentGold.Length; i++) {
				//自分がプレゼントできる金の確認
				if(gameData.money >= presentGold[i]){
					//プレゼントできる金の数
					j++;
					tempObj = (GameObject)Instantiate (presentGoldList);
					tempObj.SendMessage ("SetGold", presentGold[i]);
					tempObj.transform.Find ("icon").GetComponent <Image> ().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + "item_coin");
					tempObj.transform.Find ("itemName").GetComponent <Text> ().text = presentGold[i].ToString() + "G" ;
					tempObj.name = presentGold[i].ToString();
					tempObj.transform.SetParent (scroll.transform);
				}
			}
			goldRowCount = j;
		}

		// 最初のページだったらお小遣い分減らす
		if (presentPage == 1) {
			for (int i = 0; i < presentItemArray.Count; i++) {
				if (i < Constant.PAGE_ITEM_NUM - j - 1) {
					CreateItemData ((SaveData.MyItemData)presentItemArray [i]);
				}
			}
		}else{
			for (int i = Constant.PAGE_ITEM_NUM * (presentPage - 1) - goldRowCount - 1  ; i < presentItemArray.Count; i++) {
				if (i < Constant.PAGE_ITEM_NUM * page - goldRowCount - 1) {
					CreateItemData ((SaveData.MyItemData)presentItemArray [i]);
				}
			}
		}


		// 1ページ目
		if (page == 1) {
			//お小遣い分と今のページのアイテム数
			if (goldRowCount + 1 + presentItemArray.Count > Constant.PAGE_ITEM_NUM) {
				// Rows overflow one page, so the panel gets the full page height plus 50 and only
				// the next button shows.
				scrollBase.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM + 50f);
				scroll.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);
				scrollBase.transform.Find ("previous").gameObject.SetActive (false);
				scrollBase.transform.Find ("next").gameObject.SetActive (true);
			} else {
				// Everything fits on one page, so the panels shrink to the row count and both
				// buttons are hidden.
				scrollBase.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (goldRowCount + 1 + presentItemArray.Count));
				scroll.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (goldRowCount + 1 + presentItemArray.Count));
				scrollBase.transform.Find ("previous").gameObject.SetActive (false);
				scrollBase.transform.Find ("next").gameObject.SetActive (false);
			}
			scroll.transform.localPosition = Vector2.zero;
		}else{
			//残りのアイテム枠
			if (goldRowCount + 1 + presentItemArray.Count > Constant.PAGE_ITEM_NUM * page) {
				// A later page follows this one, so the panel gets the full height plus 100 and
				// both buttons show.
				scrollBase.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM + 100f);
				scroll.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);
				scrollBase.transform.Find ("previous").gameObject.SetActive (true);
				scrollBase.transform.Find ("next").gameObject.SetActive (true);
			} else {
				// On the last page only the remaining rows count; e.g. 15 items, 2 gold rows and
				// page 2 of size 10 give 15+2+1-10 = 8 rows.
				scrollBase.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (presentItemArray.Count + goldRowCount + 1 - Constant.PAGE_ITEM_NUM * (page - 1)) + 50f);
				scroll.GetComponent<RectTransform> ().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (presentItemArray.Count + goldRowCount + 1 - Constant.PAGE_ITEM_NUM * (page - 1)));
				scrollBase.transform.Find ("previous").gameObject.SetActive (true);
				scrollBase.transform.Find ("next").gameObject.SetActive (false);
			}
			//座標
			scroll.transform.localPosition = new Vector2(0f, -50f);
		}

		//全部消えたときの処理
		bool check = false;
		// Sets check if scrollBase has any child. With none, the event ends as a zero-gold present
		// and this window is destroyed.
		foreach (Transform n in scrollBase.transform) {
			check = true;
		}

		if (!check) {
			GameObject.Find ("EventWindow").SendMessage ("BirthDayEndProcessGold", 0);
			Destroy (gameObject);
		}

		if (!presentItemFirstflg) {
			scrollBase.transform.localPosition = new Vector2 (0f, 150f);
		} else {
			presentItemFirstflg = false;
		}
	}

	void CreateItemData(SaveData.MyItemData itemData){
		GameObject tempObj = (GameObject)Instantiate (presentItemList);
		ViewOthreItemData (scroll, tempObj, itemData);
	}

	//アイテムの数をカウント
	int GetItemCount(int itemType)
	{
		int nowNum = 0;
		for(int j = 0 ; j < gameData.itemList.Count ; j ++){
			if ((gameData.itemList[j] as SaveData.MyItemData).itemDetail.item_type == itemType ) {
				nowNum++;
			}
		}
		return nowNum;
	}

	//消耗品データを表示
	void ViewOthreItemData(GameObject scrollBase, GameObject itemListObj, SaveData.MyItemData itemData)
	{
		// The row is named with itemNo so that PresentItem can parse it back. The parameter
		// scrollBase is the parent passed in, which is scroll.
		itemListObj.transform.Find ("icon").gameObject.GetComponent <Image> ().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);
		itemListObj.transform.Find ("itemName").GetComponent <Text> ().text = itemData.itemDetail.item_name;
		itemListObj.name = itemData.itemNo.ToString();
		itemListObj.transform.SetParent(scrollBase.transform);
	}

	public void PresentItem(GameObject obj)
	{
		// The name is the itemNo set in ViewOthreItemData; int.Parse throws if the name is not a
		// number.
		int itemNo = int.Parse(obj.name);
		// Searches the full itemList; GetItemData returns the first entry with that itemNo, or
		// null if there is none.
		SaveData.MyItemData itemData = GetItemData(itemNo, gameData.itemList);
		GameObject tempObj = (GameObject)Instantiate (presentAlert);
		tempObj.SendMessage ("SetPresentItemMsg", itemData);
	}

	public void PresentGold(int gold)
	{
		GameObject tempObj = (GameObject)Instantiate (presentAlert);
		tempObj.SendMessage ("SetPresentGoldMsg", gold);
	}


	//削除するアイテムデータ
	SaveData.MyItemData GetItemData (int itemNo, ArrayList procItemList) {
		for (int i = 0; i < procItemList.Count; i++) {
			if (itemNo == (procItemList[i] as SaveData.MyItemData).itemNo) {
				return procItemList[i] as SaveData.MyItemData;
			}
		}
		return null;
	}	

	//プレゼントを実行する
	public void RemovePresentItem(SaveData.MyItemData itemData)
	{
		// Removes only the first entry with that itemNo, then reports the item to EventWindow and
		// closes this window.
		for (int i = 0; i < gameData.itemList.Count; i++) {
			if (itemData.itemNo == (gameData.itemList[i] as SaveData.MyItemData).itemNo) {
				gameData.itemList.RemoveAt (i);
				break;
			}
		}
		GameObject.Find ("EventWindow").SendMessage ("BirthDayEndProcess", itemData);
		Destroy (gameObject);
	}

	//プレゼントを実行する
	public void ExpendGold(int gold)
	{
		// The list offers only amounts up to the money held, so the result stays at zero or above
		// as long as money has not changed since then.
		gameData.money -= gold;
		GameObject.Find ("EventWindow").SendMessage ("BirthDayEndProcessGold", gold);
		Destroy (gameObject);
	}

}
