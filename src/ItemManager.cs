/*
 * Runs an item window with four tabbed sheets: all items, equipment, consumables and other. Each
 * sheet shows a paged list built from gameData.itemList. Awake fetches shared components. Start
 * then builds the sheets, sorts items into three typed ArrayLists with CreateItemTypeList, and
 * renders every list. Code that changes itemList repeats that rebuild-and-render pass. Each list
 * row is named after its item number, which ItemProcess parses back to look up the item and open
 * an equip, take-off, use or cannot-use alert. Sheets and the window slide in and out through
 * iTween moves, and the visible tab is tracked in activeSheet.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour
{
    const float POSITION_ACTIVE_X = 0f;                     // 表示位置X座標
    const float POSITION_PASSIVE_X_L = -500f;               // 非表示位置X座標
    const float POSITION_PASSIVE_X_R = 500f;                // 非表示位置X座標
    const float POSITION_PASSIVE_Y_UPPER = 900f;            // 非表示位置Y座標
    const float POSITION_PASSIVE_Y_BOTTOM = -900f;          // 非表示位置Y座標
    /// <summary>
    /// Duration in seconds passed as the iTween "time" for every sheet and window slide.
    /// </summary>
    const float WINDOW_MOVE_SPEED = 0.3f;                   // ウィンドウが動くスピード

    /// <summary>
    /// One row is 100 units tall, so a list area's height is 100 times its row count, plus room for
    /// page buttons.
    /// </summary>
    const float SIZE_ITEM_WIDTH = 420f;                     // アイテムリストの横幅
    const float SIZE_ITEM_HEIGHT = 100f;                    // アイテムリストの縦幅

    /// <summary>
    /// Indexes into each tab's Sprite array: element 0 is the highlighted image and element 1 the
    /// dimmed one. Every array therefore needs at least two sprites.
    /// </summary>
    const int TAB_ON = 0;
    const int TAB_OFF = 1;

    public GameObject AllItemSet;       // シート全体
    public GameObject EquipItemSet;     // 装備シート全体
    public GameObject UseItemSet;       // 消費アイテムシート全体
    public GameObject OtherItemSet;     // その他アイテムシート全体
    public ItemData itemData;           // アイテムのデータ

    public GameObject equipItemList;    // 装備品リスト
    public GameObject otherItemList;    // のこりアイテムリスト
                                        // ページ遷移用のボタン
    public GameObject previousPageBtn;   // 前のページへ
    public GameObject nextPageBtn;       // 次のページへ

    private GameObject allItemScrollBase;// アイテム一覧のスクロールベース
    private GameObject equipItemScrollBase;// 装備一覧のスクロールベース
    private GameObject useItemScrollBase;// 消費アイテム一覧のスクロールベース
    private GameObject otherItemScrollBase;// その他のアイテム一覧のスクロールベース

    private GameObject allItemScroll;   // アイテム一覧スクロール
    private GameObject equipItemScroll; // 装備一覧スクロール
    private GameObject useItemScroll;   // 消費アイテム一覧スクロール
    private GameObject otherItemScroll; // その他アイテム一覧スクロール

    public GameObject equipAlert;   // 装備確認ウィンドウ
    public GameObject useAlert;   // 使用確認ウィンドウ
    public GameObject takeOffAlert; // 取り外し確認ウィンドウ
    public GameObject unUserAlert;  // 使えないアイテムのウィンドウ

    /// <summary>
    /// The numeric values match itemDetail.item_type codes, which lets GetItemCount compare them by
    /// casting the enum to int.
    /// </summary>
    public enum ItemType
    {
        equip = 0,  // 装備
        useItem = 1,// 消費アイテム
        other = 2,  // その他のアイテム
    };

    /// <summary>
    /// Holds which tab is currently slid in. The SelectWindow methods compare against it to ignore
    /// taps on the tab already shown.
    /// </summary>
    enum ACTIVE_SHEET
    {
        ALL,
        EQUIP,
        USE,
        OTHER,
    }

    public Image allItemButtonImage;    // 全部ボタンの画像
    public Image equipItemButtonImage;  // 装備品ボタンの画像
    public Image useItemButtonImage;    // 消費ボタンの画像
    public Image otherItemButtonImage;  // その他ボタンの画像

    public Sprite[] allItemSprites;         // 全部ボタン画像
    public Sprite[] equipItemSprites;       // 装備品ボタン画像
    public Sprite[] useItemSprites;         // 消費ボタン画像
    public Sprite[] otherItemSprites;       // その他ボタン画像


    private GameObject game;
    private ItemController itemController;
    private GameData gameData;
    private GameManager gameManager;

    public Transform scrollBase;    // スクロールベース

    /// <summary>
    /// Page numbers start at 1. Each View method stores the page it was last asked to draw, so
    /// later refreshes redraw the same page.
    /// </summary>
    public int allItemPage = 1;     // アイテム一覧ページNo
    public int equipItemPage = 1;   // 装備品一覧ページNo
    public int useItemPage = 1;     // 消費アイテム一覧ページNo
    public int othreItemPage = 1;   // その他アイテム一覧ページNo


    private LocalizeData localize;
    private ACTIVE_SHEET activeSheet;

    private GameObject sheet_all;       //　全アイテム
    private GameObject sheet_equip;     //　装備品シート
    private GameObject sheet_use;       //　消費アイテムシート
    private GameObject sheet_othre;     //　その他アイテムシート
    /// <summary>
    /// JudgeUseItem only ever sets this to true. ItemProcess clears it after showing the cannot-use
    /// alert, so it must be reset there or every later use would be refused.
    /// </summary>
    private bool unUseFlg;              // アイテム使えない判定フラグ
    private string unUseMessage = string.Empty; // アイテム使えない時のメッセージ
    /// <summary>
    /// The first render of a list leaves or sets a start position; later renders move the list's
    /// scroll base to (0, 200).
    /// </summary>
    private bool allItemFirstflg = true;        // 全アイテムの初回起動判定
    private bool equipItemFirstflg = true;      // 装備品の初回起動判定
    private bool useItemFirstflg = true;        // 消費アイテムの初回起動判定
    private bool otherItemFirstflg = true;      // その他の初回起動判定

    // 装備品リスト専用
    private ArrayList equipItemArray;   

    // 消費アイテムリスト専用
    private ArrayList useItemArray;  

    // その他アイテムリスト専用
    private ArrayList otherItemArray;                                    


    /// <summary>
    /// Awake処理
    /// </summary>
    void Awake()
    {
        // Renames this object to a fixed constant name when it wakes.
        name = Constant.GO_MAIN_ITEM_WINDOW;

        // gameObjectの取得
        game = GameObject.FindGameObjectWithTag("GameData");
        // These components come from the object tagged "GameData". Start and every list method
        // depend on them, so Awake must have found that tag.
        localize = game.GetComponent<LocalizeData>();
        gameData = game.GetComponent<GameData>();
        itemController = game.GetComponent<ItemController>();
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Start処理
    /// </summary>
    void Start()
    {
        // The "all" tab is the one shown first, which matches the single FadeInSheet call below.
        activeSheet = ACTIVE_SHEET.ALL;

        // 4つのシートを作る
        MakeFourSheets();
        
        // 全アイテムシートを表示
        FadeInSheet(sheet_all);

        // アイテムの種類を作る
        CreateItemTypeList();
        
        //　アイテムを表示させる
        ViewAllItemList(allItemPage);
        // Order matters here. The sheets must exist so the scroll objects are found, and
        // CreateItemTypeList must have filled the typed arrays, or ViewItemList would read null
        // lists.
        ViewItemList(ItemType.equip, equipItemPage);
        ViewItemList(ItemType.useItem, useItemPage);
        ViewItemList(ItemType.other, othreItemPage);

        // ウィンドウを浮かび上がらせる
        FadeInWindow();
    }

    /// <summary>
    /// Called by name as the iTween "oncomplete" callback at the end of FadeOutWindow.
    /// </summary>
    void DestroyWindow()
    {
        Destroy(gameObject);
    }

    //　4つのタブ
    void MakeFourSheets()
    {
        // 全アイテム
        sheet_all = Instantiate(AllItemSet);
        // Each sheet is parented under scrollBase. The following GameObject.Find calls look its
        // scroll objects up by name across the scene, so exactly one active object with each name
        // should exist.
        sheet_all.transform.SetParent(scrollBase);
        allItemScrollBase = GameObject.Find("allItemScrollBase");
        allItemScroll = GameObject.Find("allItemScroll");

        // 装備シート
        sheet_equip = Instantiate(EquipItemSet);
        sheet_equip.transform.SetParent(scrollBase);
        equipItemScrollBase = GameObject.Find("equipItemScrollBase");
        equipItemScroll = GameObject.Find("equipItemScroll");

        // 消費シート
        sheet_use = Instantiate(UseItemSet);
        sheet_use.transform.SetParent(scrollBase);
        useItemScrollBase = GameObject.Find("useItemScrollBase");
        useItemScroll = GameObject.Find("useItemScroll");

        // その他シート
        sheet_othre = Instantiate(OtherItemSet);
        sheet_othre.transform.SetParent(scrollBase);
        otherItemScrollBase = GameObject.Find("otherItemScrollBase");
        otherItemScroll = GameObject.Find("otherItemScroll");
    }

    /// <summary>
    /// アイテム取得処理
    /// </summary>
	public void GetItem()
    {
        // アイテムが最大値を超えていないか
        if (itemController.IsItemMax())
        {
            // Adds an item only when itemController.IsItemMax() returns true. uniqueItemNo is
            // increased before it is assigned, so the new item never reuses the previous number.
            // Random.Range with int bounds excludes the upper bound, so any entry of
            // sheets[0].list can be drawn. The list is then saved and all four views are rebuilt.
            SaveData.MyItemData newItem = new SaveData.MyItemData();

            // ユーニークIDを１進める
            gameData.uniqueItemNo++;

            // ID設定
            newItem.itemNo = gameData.uniqueItemNo;

            // まだ装備品となっていない
            newItem.equiped = false;

            // アイテムの抽選
            newItem.itemDetail= itemData.sheets[0].list[UnityEngine.Random.Range(0, itemData.sheets[0].list.Count)];
  
            // アイテムを追加
            gameData.itemList.Add(newItem);

            // セーブ
            gameData.SaveAllData();

            // 各リストを作り直す
            CreateItemTypeList();

            // 全アイテムリスト
            ViewAllItemList(allItemPage);

            //　装備品リスト
            ViewItemList(ItemType.equip, equipItemPage);

            // 消費アイテムリスト
            ViewItemList(ItemType.useItem, useItemPage);

            // その他アイテムリスト
            ViewItemList(ItemType.other, othreItemPage);                    
        }
    }

    /// <summary>
    /// 各リストを作る
    /// </summary>
    public void CreateItemTypeList()
    {
        // Fresh lists each call, so earlier contents are discarded rather than merged.
        equipItemArray = new ArrayList();
        useItemArray = new ArrayList();
        otherItemArray = new ArrayList();

        // Items whose item_type is not 0, 1 or 2 go into none of the typed lists but still appear
        // on the all-items sheet.
        for (int i=0; i < gameData.itemList.Count; i++)
        {
            // 装備品
            if (((SaveData.MyItemData)gameData.itemList[i]).itemDetail.item_type == 0)
            {
                equipItemArray.Add(gameData.itemList[i]);
            }
            // 消費アイテム
            else if (((SaveData.MyItemData)gameData.itemList[i]).itemDetail.item_type == 1)
            {
                useItemArray.Add(gameData.itemList[i]);
            }
            // その他アイテム
            else if (((SaveData.MyItemData)gameData.itemList[i]).itemDetail.item_type == 2)
            {
                otherItemArray.Add(gameData.itemList[i]);
            }
        }
    }

    /// <summary>
    /// アイテム一覧を変更する
    /// </summary>
    public void ViewAllItemList(int page)
    {
        // Destory一旦内容を白紙にする
        foreach (Transform n in allItemScroll.transform)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old rows are removed
            // after the new ones are added below.
            Destroy(n.gameObject);
        }

        // 現在のページ番号保存
        allItemPage = page;

        // スクロールビューの大きさを変更するメソッド呼び出し
        CreateScrollBase(allItemScrollBase, allItemScroll, page, gameData.itemList.Count);

        // アイテム一覧のボタンを作る
        for (int i = Constant.PAGE_ITEM_NUM * (page - 1); i < gameData.itemList.Count; i++)
        {
            // Together with the loop start, this limits the page to indices PAGE_ITEM_NUM*(page-1)
            // up to PAGE_ITEM_NUM*page-1. With a page size of 10, page 3 shows indices 20 to 29,
            // or fewer if the list is shorter.
            if (i< (Constant.PAGE_ITEM_NUM * page))
            {
                CreateItemListObject(allItemScroll, (SaveData.MyItemData)gameData.itemList[i]);
            }
        }

        // The first render puts the scroll base at y = -14. Every later render, such as a page
        // change or refresh, puts it at y = 200.
        if (!allItemFirstflg)
        {
            allItemScrollBase.transform.localPosition = new Vector2(0, 200);
        }
        else
        {
            allItemFirstflg = false;
            allItemScrollBase.transform.localPosition = new Vector2(0, -14);
        }
    }

    /// <summary>
    ///  各アイテム種類一覧を変更する
    /// </summary>
    public void ViewItemList(ItemType itemType, int page)
    {
        // The switch picks the scroll base, the scroll and the source array for the requested
        // type, stores the page number, and applies the same first-render position rule as the
        // all-items list. Here, though, the first call leaves the position untouched.
        GameObject targetScrollBase;
        GameObject targetScroll;
        ArrayList targetItemArray;

        switch(itemType)
        {
            case ItemType.equip:
                targetScrollBase = equipItemScrollBase;
                targetScroll = equipItemScroll;
                targetItemArray = equipItemArray;
                equipItemPage = page;

                // The position is applied before the rows are cleared and the size is recalculated
                // below.
                if (!equipItemFirstflg)
                {
                    targetScrollBase.transform.localPosition = new Vector2(0, 200);
                }
                else
                {
                    equipItemFirstflg = false;
                }
                break;

            case ItemType.useItem:
                targetScrollBase = useItemScrollBase;
                targetScroll = useItemScroll;
                targetItemArray = useItemArray;
                useItemPage = page;

                if (!useItemFirstflg)
                {
                    targetScrollBase.transform.localPosition = new Vector2(0, 200);
                }
                else
                {
                    useItemFirstflg = false;
                }
                break;

            case ItemType.other:
                targetScrollBase = otherItemScrollBase;
                targetScroll = otherItemScroll;
                targetItemArray = otherItemArray;
                othreItemPage = page;

                if (!otherItemFirstflg)
                {
                    targetScrollBase.transform.localPosition = new Vector2(0, 200);
                }
                else
                {
                    otherItemFirstflg = false;
                }
                break;

            // Any other value is handled exactly like the equipment case.
            default:
                targetScrollBase = equipItemScrollBase;
                targetScroll = equipItemScroll;
                targetItemArray = equipItemArray;
                equipItemPage = page;

                if (!equipItemFirstflg)
                {
                    targetScrollBase.transform.localPosition = new Vector2(0, 200);
                }
                else
                {
                    equipItemFirstflg = false;
                }
                break;
        }

        // Destory一旦内容を白紙にする
        foreach (Transform n in targetScroll.transform)
        {
            // Same deferred clearing as in ViewAllItemList, followed by the same page slice taken
            // from the typed array.
            Destroy(n.gameObject);
        }

        // 作成したスクロールベースを表示
        CreateScrollBase(targetScrollBase, targetScroll, page, targetItemArray.Count);

        // アイテム一覧のボタンを作る
        for (int i = Constant.PAGE_ITEM_NUM * (page - 1); i < targetItemArray.Count; i++)
        {
            if (i < (Constant.PAGE_ITEM_NUM * page))
            {
                CreateItemListObject(targetScroll, (SaveData.MyItemData)targetItemArray[i]);
            }
        }
    }

    /// <summary>
    /// スクロールベースを作る
    /// </summary>
    private void CreateScrollBase(GameObject scrollBase,GameObject scroll, int page, int itemNum)
    {
        // 1ページ
        if (page == 1)
        {
            // Sizes the two rect areas from the item count and toggles the child objects named
            // "previous" and "next" on the scroll base, which must exist. Page 1 never shows
            // "previous".
            if (itemNum > Constant.PAGE_ITEM_NUM)
            {
                // スクロールベースの大きさを調整
                scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, (SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM) + 50);
                // A full first page with more pages after it: the base is N rows plus 50 for the
                // next button. With N = 10 that is 1050 against a 1000-unit scroll.
                scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);

                // previousを消す
                scrollBase.transform.Find("previous").gameObject.SetActive(false);

                // nextを出す
                scrollBase.transform.Find("next").gameObject.SetActive(true);
            }
            else
            {
                // スクロールベースの大きさを調整
                scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * itemNum);
                // Everything fits on one page, so both areas are exactly itemNum rows. Zero items
                // gives zero height, and neither page button is shown.
                scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * itemNum);

                // previousを消す
                scrollBase.transform.Find("previous").gameObject.SetActive(false);

                // nextを消す
                scrollBase.transform.Find("next").gameObject.SetActive(false);
            }
            // On page 1 the scroll sits at the top with no offset, because there is no previous
            // button above it.
            scroll.transform.localPosition = Vector2.zero;
        }

        // ２ページ目以降
        else
        {
            // More items exist beyond this page. With N = 10, 20 items on page 2 fails this test,
            // since 20 > 20 is false, and is treated as the last page.
            if (itemNum > Constant.PAGE_ITEM_NUM*page)
            {
                // A middle page adds one row height of space, so both page buttons fit around the
                // N-row scroll.
                scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, (SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM) + SIZE_ITEM_HEIGHT);
                scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * Constant.PAGE_ITEM_NUM);

                // previousを出す
                scrollBase.transform.Find("previous").gameObject.SetActive(true);

                // nextを出す
                scrollBase.transform.Find("next").gameObject.SetActive(true);
            }
            else
            {
                // Last page: the remaining count is itemNum - N*(page-1). With N = 10 and 23
                // items, page 3 has 3 rows, so the scroll is 300 and the base 350.
                scrollBase.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, (SIZE_ITEM_HEIGHT * (itemNum - (Constant.PAGE_ITEM_NUM * (page - 1)))) + 50);
                scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_ITEM_WIDTH, SIZE_ITEM_HEIGHT * (itemNum - (Constant.PAGE_ITEM_NUM * (page - 1))));

                // previousを出す
                scrollBase.transform.Find("previous").gameObject.SetActive(true);

                // nextを消す
                scrollBase.transform.Find("next").gameObject.SetActive(false);
            }

            // From page 2 on, the scroll is pushed down 50 units to leave space for the previous
            // button above it.
            scroll.transform.localPosition = new Vector2(0, -50);
        }
    }

    /// <summary>
    /// アイテムリストのオブジェクトを作る
    /// </summary>
    private void CreateItemListObject(GameObject scrollBase, SaveData.MyItemData itemData)
    {
        GameObject itemListObj;
        // Only type 0 uses the equipment row layout with stat fields; every other type, including
        // unknown codes, uses the description layout.
        if (itemData.itemDetail.item_type == 0)
        {
            itemListObj = Instantiate(equipItemList);

            // オブジェクトにデータセット
            ViewEquipItemData(itemListObj, itemData);

        }
        else
        {
            itemListObj = Instantiate(otherItemList);
            ViewOthreItemData(itemListObj, itemData);
        }

        //オブジェクト名にItemNoをセット
        itemListObj.name = itemData.itemNo.ToString(); 

        // スクロールの子にinstantiateしたオブジェクトさす
        itemListObj.transform.SetParent(scrollBase.transform);
    }

    /// <summary>
    /// 装備品データを画面上にセットする
    /// </summary>
    private void ViewEquipItemData(GameObject itemListObj, SaveData.MyItemData itemData)
    {
        // アイテム画像貼り付け
        itemListObj.transform.Find("icon").GetComponent<Image>().sprite =
             Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);

        //アイテム名を貼り付け
        itemListObj.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;

        // ステータスに元から与えているTextの更新
        itemListObj.transform.Find("str_num").GetComponent<Text>().text = itemData.itemDetail.up_str.ToString();  //　力
        itemListObj.transform.Find("int_num").GetComponent<Text>().text = itemData.itemDetail.up_int.ToString();  //　知恵
        itemListObj.transform.Find("dex_num").GetComponent<Text>().text = itemData.itemDetail.up_dex.ToString();  //　器用さ
        itemListObj.transform.Find("apl_num").GetComponent<Text>().text = itemData.itemDetail.up_apl.ToString();  //　魅力
        itemListObj.transform.Find("mrl_num").GetComponent<Text>().text = itemData.itemDetail.up_mrl.ToString();  //　モラル

        // 使用済の装備品かどうか
        // 表示設定
        if (itemData.equiped)
        {
            // The marker is only switched on here and never off, which is why a redraw creates
            // fresh rows instead of updating old ones.
            itemListObj.transform.Find("equiped").GetComponent<Image>().enabled = true;                                // 使用済
        }
    }

    /// <summary>
    /// のこりアイテムの画面上にセットする
    /// </summary>
    private void ViewOthreItemData(GameObject itemListObj, SaveData.MyItemData itemData)
    {
        // アイテム画像貼り付け
        itemListObj.transform.Find("icon").GetComponent<Image>().sprite =
             Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + itemData.itemDetail.icon);

        //アイテム名を貼り付け
        itemListObj.transform.Find("itemName").GetComponent<Text>().text = itemData.itemDetail.item_name;

        // 説明文貼り付け
        itemListObj.transform.Find("description").GetComponent<Text>().text = itemData.itemDetail.description;
    }

    /// <summary>
    /// アイテムの種類判定
    /// </summary>
    public string GetItemType(int itemType)
    {
        // Maps item_type codes to fixed labels; unknown codes give an empty string.
        switch(itemType)
        {
            case 0:
                return "Equip";
            case 1:
                return "UseItem";
            case 2:
                return "Other";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// アイテムの処理分岐
    /// </summary>
    public void ItemProcess(GameObject obj)
    {
        // The tapped row's name holds its item number, set in CreateItemListObject. int.Parse
        // throws if the name is not numeric.
        int itemNo = int.Parse(obj.name);

        // GetItemData returns null when no held item has this number.
        SaveData.MyItemData item = GetItemData(itemNo);
        // Type 2 items do nothing when tapped.
        switch (item.itemDetail.item_type)
        {
            case 0:
                // もう装備済み
                if (item.equiped)
                {
                    GameObject alert = (GameObject)Instantiate(takeOffAlert);
                    // The take-off prompt shows the active girl's stored equipItemName, not the
                    // name of the tapped row.
                    alert.GetComponent<TakeOffAlert>().text.text = "【" + gameData.activeGirl.equipItemName + "】\r\nを外します。\r\nよろしいですか？";
                }
                // 未装備
                else
                {
                    // 選択した装備品をアラートに渡す
                    GameObject alert = (GameObject)Instantiate(equipAlert);
                    alert.GetComponent<ItemAlert>().SetSelectItem(item);
                }
                break;
            case 1:
                // 使えないアイテムチェック
                JudgeUseItem(item);

                // 見つかれば使えないアラート
                if (unUseFlg)
                {
                    GameObject alert = (GameObject)Instantiate(unUserAlert);
                    alert.GetComponent<UnUserAlert>().SetMessage(unUseMessage);
                    // Cleared here so the next check starts from false, because JudgeUseItem never
                    // resets it.
                    unUseFlg = false;
                }
                // 見つからなければ使用アラート
                else
                {
                    // 選択した装備品をアラートに渡す
                    GameObject alert = (GameObject)Instantiate(useAlert);
                    alert.GetComponent<ItemAlert>().SetSelectItem(item);
                }
                break;
            case 2:
                break;
        }
    }

    /// <summary>
    /// アイテム情報を取得する
    /// </summary>
    private SaveData.MyItemData GetItemData(long itemNo)
    {
        // Linear search over itemList that stops at the first matching itemNo; it stays null if
        // none matches.
        SaveData.MyItemData item = null;
        for (int i = 0; i < gameData.itemList.Count; i++)
        {
            if (itemNo == ((SaveData.MyItemData)gameData.itemList[i]).itemNo)
            {
                item = (SaveData.MyItemData)gameData.itemList[i];
                break;
            }
        }
        return item;
    }

    /// <summary>
    /// 消費アイテムを使う処理
    /// </summary>
    private void UseItem(SaveData.MyItemData useItem)
    {
        string str = string.Empty;
        // Each effect below applies only when its field is non-zero, and several effects can apply
        // together. Each one overwrites str, though, so the toast reports only the last effect
        // applied.
        if (useItem.itemDetail.rst_fatigue != 0)
        {
            gameData.activeGirl.fatigue += useItem.itemDetail.rst_fatigue;
            if (gameData.activeGirl.fatigue < 0)
            {
                // Fatigue is clamped at zero. For example, fatigue 5 with rst_fatigue -20 ends at
                // 0, and the message reads "疲労度20回復" through Mathf.Abs.
                gameData.activeGirl.fatigue = 0;
            }
            str = "疲労度" + Mathf.Abs(useItem.itemDetail.rst_fatigue) + "回復";
        }

        if (useItem.itemDetail.height != 0)
        {
            gameData.activeGirl.height += useItem.itemDetail.height;
            if (useItem.itemDetail.height> 0)
            {
                str = "身長" + "+" + useItem.itemDetail.height;
            }
            else
            {
                str = "身長" + useItem.itemDetail.height;
            }
        }

        if (useItem.itemDetail.weight != 0)
        {
            gameData.activeGirl.weight += useItem.itemDetail.weight;
            if (useItem.itemDetail.weight > 0)
            {
                str = "体重" + "+" + useItem.itemDetail.weight;
            }
            else
            {
                str = "体重" + useItem.itemDetail.weight;
            }
        }

        if (useItem.itemDetail.bust != 0)
        {
            gameData.activeGirl.bust += useItem.itemDetail.bust;
            if (useItem.itemDetail.bust > 0)
            {
                str = "バスト" + "+" + useItem.itemDetail.bust;
            }
            else
            {
                str = "バスト" + useItem.itemDetail.bust;
            }
        }

        if (useItem.itemDetail.waist != 0)
        {
            gameData.activeGirl.waist += useItem.itemDetail.waist;
            if (useItem.itemDetail.waist > 0)
            {
                str = "ウエスト" + "+" + useItem.itemDetail.waist;
            }
            else
            {
                str = "ウエスト" + useItem.itemDetail.waist;
            }
        }

        if (useItem.itemDetail.hip != 0)
        {
            gameData.activeGirl.hip += useItem.itemDetail.hip;
            if (useItem.itemDetail.hip > 0)
            {
                str = "ヒップ" + "+" + useItem.itemDetail.hip;
            }
            else
            {
                str = "ヒップ" + useItem.itemDetail.hip;
            }
        }

        if (useItem.itemDetail.rst_adventure_cd)
        {
            // Moves the last adventure time ADV_RESET_TIME hours into the past, so the cooldown
            // counts as elapsed from now.
            gameData.advLastDate = DateTime.Now.AddHours(-1 * Constant.ADV_RESET_TIME);
            str = "冒険に行けるようになりました";
        }

        if (useItem.itemDetail.bug_size != 0)
        {
            // bug_size is added to maxCarry; no sign handling is done for the message here.
            gameData.maxCarry += useItem.itemDetail.bug_size;
            str = "カバンの最大所持数" + "+" + useItem.itemDetail.bug_size;
        }

        // 使用済んだので消す
        for (int i = 0; i < gameData.itemList.Count; i++)
        {
            // Removes only the first entry with this itemNo, then rebuilds the typed lists and
            // redraws the all-items and consumable views on their current pages.
            if (useItem.itemNo == ((SaveData.MyItemData)gameData.itemList[i]).itemNo)
            {
                gameData.itemList.RemoveAt(i);
                break;
            }
        }

        // 各リストを作り直す
        CreateItemTypeList();

        //　使ったら全アイテムのリストを再表示
        ViewAllItemList(allItemPage);

        //　使ったら消費アイテムのリストを再表示
        ViewItemList(ItemType.useItem, useItemPage);

        // Unity's SendMessage calls any method named ShowToast on the GameManager object's
        // components, passing str.
        gameManager.SendMessage("ShowToast", str);
    }

    /// <summary>
    /// アイテムが装備、消費で使用可能な数値範囲か
    /// </summary>
    private void JudgeUseItem(SaveData.MyItemData useItem)
    {
        // 疲労度が0の時は使えない
        if (useItem.itemDetail.rst_fatigue != 0 && gameData.activeGirl.fatigue == 0)
        {
            // Refused only when the item changes fatigue and current fatigue is exactly 0.
            unUseFlg = true;
            unUseMessage = "疲労度が0の時は【" + useItem.itemDetail.item_name + "】は使えません。";
        }

        // 身長
        if (useItem.itemDetail.height != 0)
        {           
            // Each body check adds the item's delta to the current value and rejects results
            // outside the range. The comparisons are strict, so landing exactly on MIN or MAX is
            // allowed. Later failing checks overwrite unUseMessage, so the last failure's message
            // is the one shown.
            float judge = gameData.activeGirl.height + useItem.itemDetail.height;
            if (judge< Constant.MIN_GIRL_HEIGHT)
            {
                unUseFlg = true;
                unUseMessage = "身長が" + Constant.MIN_GIRL_HEIGHT + "cm以下になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
            else if (judge >Constant.MAX_GIRL_HEIGHT)
            {
                unUseFlg = true;
                unUseMessage = "身長が" + Constant.MAX_GIRL_HEIGHT + "cm以上になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
        }

        // 体重
        if (useItem.itemDetail.weight != 0)
        {
            float judge = gameData.activeGirl.weight + useItem.itemDetail.weight;
            if (judge < Constant.MIN_GIRL_WEIGHT)
            {
                unUseFlg = true;
                unUseMessage = "体重が" + Constant.MIN_GIRL_WEIGHT + "kg以下になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
            else if (judge > Constant.MAX_GIRL_WEIGHT)
            {
                unUseFlg = true;
                unUseMessage = "体重が" + Constant.MAX_GIRL_WEIGHT + "kg以上になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
        }

        // バスト
        if (useItem.itemDetail.bust != 0)
        {
            float judge = gameData.activeGirl.bust + useItem.itemDetail.bust;
            if (judge < Constant.MIN_GIRL_BUST)
            {
                unUseFlg = true;
                unUseMessage = "バストが" + Constant.MIN_GIRL_BUST + "cm以下になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
            else if (judge > Constant.MAX_GIRL_BUST)
            {
                unUseFlg = true;
                unUseMessage = "バストが" + Constant.MAX_GIRL_BUST + "cm以上になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
        }

        // ウェスト
        if (useItem.itemDetail.waist != 0)
        {
            float judge = gameData.activeGirl.waist + useItem.itemDetail.waist;
            if (judge < Constant.MIN_GIRL_WAIST)
            {
                unUseFlg = true;
                unUseMessage = "ウェストが" + Constant.MIN_GIRL_WAIST + "cm以下になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
            else if (judge > Constant.MAX_GIRL_WAIST)
            {
                unUseFlg = true;
                unUseMessage = "ウェストが" + Constant.MAX_GIRL_WAIST + "cm以上になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
        }

        // ヒップ
        if (useItem.itemDetail.hip != 0)
        {
            float judge = gameData.activeGirl.hip + useItem.itemDetail.hip;
            if (judge < Constant.MIN_GIRL_HIP)
            {
                unUseFlg = true;
                unUseMessage = "ヒップが" + Constant.MIN_GIRL_HIP + "cm以下になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
            else if (judge > Constant.MAX_GIRL_HIP)
            {
                unUseFlg = true;
                unUseMessage = "ヒップが" + Constant.MAX_GIRL_HIP + "cm以上になるの場合は【" + useItem.itemDetail.item_name + "】は使えません。";
            }
        }

        // すでに冒険に行ける状態
        if (useItem.itemDetail.rst_adventure_cd && !GameObject.Find("Set_UI").GetComponent<UIManager>().btnAdvTime.enabled)
        {
            // Refused when the item resets the adventure cooldown while the btnAdvTime component
            // on the UIManager of "Set_UI" is disabled. This relies on an object named "Set_UI"
            // existing.
            unUseFlg = true;
            unUseMessage = "冒険に行ける状態のため【" + useItem.itemDetail.item_name + "】は使えません。";
        }
    }    
       
    /// <summary>
    /// 装備品を装備する処理
    /// </summary>
    private void EquipItem(SaveData.MyItemData equipItem)
    {
        // 装備品処理
        // まず、以前に装備品済みだった場合は未装備にもどす
        if (gameData.activeGirl.equipItemNo != 0)
        {
            // ひとまず今装填中の女の子のid:equipItemNo は0以外
            for (int i = 0; i < gameData.itemList.Count; i++)
            {
                // 所持している装備欄から今装着中の装備欄と一致していた場合未装備に
                if (gameData.activeGirl.equipItemNo == ((SaveData.MyItemData)gameData.itemList[i]).itemNo)
                {
                    ((SaveData.MyItemData)gameData.itemList[i]).equiped = false;
                    // An equipItemNo of 0 means nothing is equipped. Otherwise only the first held
                    // item with that number is unflagged.
                    break;
                }
            }
        }

        // 次に選んだ装備品を装備する
        // 保存データから指定したアイテム情報を取り出す
        SaveData.MyItemData equipItemData = GetItemData(equipItem.itemNo);

        // 装備品済みに
        equipItemData.equiped = true;

        // 装備品情報更新
        gameData.activeGirl.equipItemNo = equipItemData.itemNo;
        // The girl's equipment bonuses are replaced, not added, with the new item's stats. Only
        // the all-items and equipment views are redrawn afterwards.
        gameData.activeGirl.equipItemName = equipItemData.itemDetail.item_name;
        gameData.activeGirl.itemStr = equipItemData.itemDetail.up_str;
        gameData.activeGirl.itemInt = equipItemData.itemDetail.up_int;
        gameData.activeGirl.itemApeal = equipItemData.itemDetail.up_apl;
        gameData.activeGirl.itemMoral = equipItemData.itemDetail.up_mrl;
        gameData.activeGirl.itemDex = equipItemData.itemDetail.up_dex;

        // 更新アイテムリスト呼び出し
        // 全部一覧
        ViewAllItemList(allItemPage);

        // 装備品一覧
        ViewItemList(ItemType.equip, equipItemPage);
    }

    /// <summary>
    /// 装備品を外した後のアイテムの表示
    /// </summary>
    public void AfterTakeOffItemList()
    {
        // 全部一覧
        ViewAllItemList(allItemPage);

        // 装備品一覧
        ViewItemList(ItemType.equip, equipItemPage);
    }

    /// <summary>
    /// シートフェイドイン
    /// </summary>
    private void FadeInSheet(GameObject obj)
    {
        // The sheet is first placed above the view at y = 900, then tweened to y = -12 in local
        // space.
        obj.transform.localPosition = new Vector2(POSITION_ACTIVE_X, POSITION_PASSIVE_Y_UPPER);

        Hashtable ht = new Hashtable();
        ht.Add("y", -12.0f);
        ht.Add("time", WINDOW_MOVE_SPEED);
        ht.Add("easetype", iTween.EaseType.easeInOutExpo);
        ht.Add("islocal", true);
        iTween.MoveTo(obj, ht);
    }

    /// <summary>
    ///シートフェイドアウト
    /// </summary>
    private void FadeOutSheet(GameObject obj)
    {
        // Slides the sheet to y = -900 below the view; x is not changed.
        Hashtable ht = new Hashtable();
        ht.Add("y", POSITION_PASSIVE_Y_BOTTOM);
        ht.Add("time", WINDOW_MOVE_SPEED);
        ht.Add("easetype", iTween.EaseType.easeInOutExpo);
        ht.Add("islocal", true);
        iTween.MoveTo(obj, ht);
    }

    /// <summary>
    /// アイテムウィンドウ本体のフェイドイン
    /// </summary>
    private void FadeInWindow()
    {
        Hashtable ht = new Hashtable();
        ht.Add("y", POSITION_PASSIVE_Y_UPPER);
        ht.Add("time", WINDOW_MOVE_SPEED);
        ht.Add("easetype", iTween.EaseType.easeInOutExpo);
        ht.Add("islocal", true);
        // MoveFrom starts the window at y = 900 and animates it back to where it currently is.
        iTween.MoveFrom(this.gameObject, ht);
    }

    /// <summary>
    /// アイテムウィンドウ本体のフェイドアウト
    /// </summary>
    private void FadeOutWindow()
    {
        Hashtable ht = new Hashtable();
        ht.Add("y", POSITION_PASSIVE_Y_BOTTOM);
        ht.Add("time", WINDOW_MOVE_SPEED);
        ht.Add("easetype", iTween.EaseType.easeInOutExpo);
        // After sliding down, iTween calls DestroyWindow on this object, so the window removes
        // itself only once the move finishes.
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "DestroyWindow");
        ht.Add("islocal", true);
        iTween.MoveTo(this.gameObject, ht);
    }

    //　全ボタンタップ
    public void SelectWindowAll()
    {
        // Screen logging happens only when a GoogleAnalytics instance exists.
        if(GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("ItemAll");
        }

        // The select sound plays even when the tap is then ignored because this tab is already
        // active.
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);

        // 全部のタブ画面ならそのままにしておく※
        if (activeSheet==ACTIVE_SHEET.ALL)
        {
            return;
        }

        // 他のシートフェードアウト
        FadeOutSheet(sheet_equip);
        // The three other sheets slide down and this one slides in from above, so every tab method
        // handles all four sheets.
        FadeOutSheet(sheet_use);
        FadeOutSheet(sheet_othre);

        // 全部のシートフェードイン
        FadeInSheet(sheet_all);

        // 全部のシートへ遷移する
        activeSheet = ACTIVE_SHEET.ALL;

        // ボタン画像コントロール
        allItemButtonImage.sprite = allItemSprites[TAB_ON];
        // Exactly one button gets its TAB_ON sprite; the other three are set to TAB_OFF.
        equipItemButtonImage.sprite = equipItemSprites[TAB_OFF];
        useItemButtonImage.sprite = useItemSprites[TAB_OFF];
        otherItemButtonImage.sprite = otherItemSprites[TAB_OFF];
     }

    //　装備ボタンタップ
    public void SelectWindowEquip()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("ItemEquip");
        }

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);

        // 装備のタブ画面ならそのままにしておく※
        if (activeSheet == ACTIVE_SHEET.EQUIP)
        {
            return;
        }

        // 他のシートフェードアウト
        FadeOutSheet(sheet_all);
        FadeOutSheet(sheet_use);
        FadeOutSheet(sheet_othre);

        // 装備のシートフェードイン
        FadeInSheet(sheet_equip);

        // 装備のシートへ遷移する
        activeSheet = ACTIVE_SHEET.EQUIP;

        // ボタン画像コントロール
        allItemButtonImage.sprite = allItemSprites[TAB_OFF];
        equipItemButtonImage.sprite = equipItemSprites[TAB_ON];
        useItemButtonImage.sprite = useItemSprites[TAB_OFF];
        otherItemButtonImage.sprite = otherItemSprites[TAB_OFF];
    }

    //　消費ボタンタップ
    public void SelectWindowUse()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("ItemUse");
        }

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);

        // 消費のタブ画面ならそのままにしておく※
        if (activeSheet == ACTIVE_SHEET.USE)
        {
            return;
        }

        // 他のシートフェードアウト
        FadeOutSheet(sheet_all);
        FadeOutSheet(sheet_equip);
        FadeOutSheet(sheet_othre);

        // 消費のシートフェードイン
        FadeInSheet(sheet_use);

        // 消費のシートへ遷移する
        activeSheet = ACTIVE_SHEET.USE;

        // ボタン画像コントロール
        allItemButtonImage.sprite = allItemSprites[TAB_OFF];
        equipItemButtonImage.sprite = equipItemSprites[TAB_OFF];
        useItemButtonImage.sprite = useItemSprites[TAB_ON];
        otherItemButtonImage.sprite = otherItemSprites[TAB_OFF];
    }

    //　その他ボタンタップ
    public void SelectWindowOthre()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("ItemOther");
        }

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);

        // その他のタブ画面ならそのままにしておく※
        if (activeSheet == ACTIVE_SHEET.OTHER)
        {
            return;
        }

        // 他のシートフェードアウト
        FadeOutSheet(sheet_all);
        FadeOutSheet(sheet_equip);
        FadeOutSheet(sheet_use);

        // その他のシートフェードイン
        FadeInSheet(sheet_othre);

        // その他のシートへ遷移する
        activeSheet = ACTIVE_SHEET.OTHER;

        // ボタン画像コントロール
        allItemButtonImage.sprite = allItemSprites[TAB_OFF];
        equipItemButtonImage.sprite = equipItemSprites[TAB_OFF];
        useItemButtonImage.sprite = useItemSprites[TAB_OFF];
        otherItemButtonImage.sprite = otherItemSprites[TAB_ON];
    }

    /// <summary>
    /// 種類ごとの所持アイテム数を取得
    /// </summary>
    private int GetItemCount(ItemType itemType)
    {
        // Counts held items whose item_type equals the enum's int value, so the counts match how
        // CreateItemTypeList sorts items.
        int cnt = 0;

        for (int i = 0; i < gameData.itemList.Count; i++)
        {
            if (((SaveData.MyItemData)gameData.itemList[i]).itemDetail.item_type == (int)itemType)
            {
                cnt++;
            }
        }
        return cnt;
    }
}
