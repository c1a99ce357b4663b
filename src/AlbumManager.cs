/*
 * Builds the album's three button grids, for characters, endings and items, then opens detail
 * windows for them. Locked endings and items not yet collected show silhouette sprites and ignore
 * presses. Only one item detail popup is kept, in itemDetail, so opening another replaces it and
 * CloseItemDetail removes it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アルバム(AlbumWindow): 娘・エンディング・アイテムのボタンを並べて、詳細を開く
/// ボタン(AlbumButtonStage/Ending/Item)はリストの下に置くので、このウィンドウが祖父になる
/// </summary>
public class AlbumManager : MonoBehaviour {
	const int STAGE_NUM = 16;	// 娘の数(Prefabs/Chara/chara0～15)

	public Transform stageList;		// 娘ボタンのリスト
	public Transform endingList;	// エンディングボタンのリスト
	public Transform itemList;		// アイテムボタンのリスト
	public GameObject btnStage;		// ボタンのプレハブ
	public GameObject btnEnding;
	public GameObject btnItem;
	public Sprite itemSilhouette;	// 未収集アイテムのシルエット

	public GameObject albumDetailWindow;		// 娘の詳細
	public GameObject albumEndingDetailWindow;	// エンディングの詳細
	public GameObject albumItemDetailWindow;	// アイテムの詳細

	GameData gameData;
	ItemController itemController;
	/// <summary>
	/// The single open item detail popup, or null before the first one opens.
	/// </summary>
	GameObject itemDetail;

	void Awake () {
		name = Constant.GO_MAIN_ALBUM_WINDOW;
		GameObject game = GameObject.FindGameObjectWithTag ("GameData");
		gameData = game.GetComponent<GameData> ();
		itemController = game.GetComponent<ItemController> ();
		//GoogleAnalyticsクリック解析
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Album");
		}
	}

	void Start () {
		//娘
		for (int i = 0; i < STAGE_NUM; i++) {
			MakeButton (btnStage, stageList, "btnStage_" + i).sprite = Resources.Load<Sprite> (Constant.ALBUM_STAGE_FILE + i);
		}
		//エンディング: 見ていないものはシルエット
		for (int i = 0; i < Constant.ENDING_NUM; i++) {
			// The number is zero-padded to two digits, so ending 3 loads ALBUM_ENDING_FILE + "03",
			// with ALBUM_FILE_SILHOUET appended while the ending is locked.
			string file = Constant.ALBUM_ENDING_FILE + i.ToString ("00");
			if (!gameData.unlockEndingData [i]) {
				file += Constant.ALBUM_FILE_SILHOUET;
			}
			MakeButton (btnEnding, endingList, "btnEnding_" + i).sprite = Resources.Load<Sprite> (file);
		}
		//アイテム: ボタンiはitem_cd i+1、集めていないものはシルエット
		for (int i = 0; i < Constant.ITEM_ALL_COUNT; i++) {
			// itemCompAry is indexed from 0 while item codes start at 1, so button 0 shows item_cd
			// 1.
			MakeButton (btnItem, itemList, "btnItem_" + i).sprite = gameData.itemCompAry [i] ? itemController.GetItemSpriteFromCD (i + 1) : itemSilhouette;
		}
	}

	Image MakeButton (GameObject prefab, Transform list, string btnName) {
		GameObject obj = Instantiate (prefab) as GameObject;
		obj.name = btnName;
		obj.transform.SetParent (list);
		// SetParent keeps the world transform by default, so the scale is reset to one under the
		// list.
		obj.transform.localScale = Vector2.one;
		return obj.GetComponent<Image> ();
	}

	//娘の詳細
	void SelectStageButton (int no) {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON);
		GameObject obj = Instantiate (albumDetailWindow) as GameObject;
		obj.GetComponent<AlbumDetail> ().SetChara (no);
	}

	//エンディングの詳細(見たものだけ)
	void SelectEndingButton (int no) {
		// Presses on locked endings return silently, without even the button sound.
		if (!gameData.unlockEndingData [no]) {
			return;
		}
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON);
		GameObject obj = Instantiate (albumEndingDetailWindow) as GameObject;
		obj.GetComponent<AlbumEndingDetail> ().SetEnding (no);
	}

	//アイテムの詳細(集めたものだけ)
	void SelectItemButton (int no) {
		if (!gameData.itemCompAry [no]) {
			return;
		}
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON);
		// Destroys the previous popup first, so only one item detail exists at a time.
		if (itemDetail != null) {
			Destroy (itemDetail);
		}
		itemDetail = Instantiate (albumItemDetailWindow) as GameObject;
		itemDetail.name = Constant.GO_ALBUM_ITEM_WINDOW;
		itemDetail.transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		itemDetail.transform.localScale = Vector2.one;
		itemDetail.transform.localPosition = Vector2.zero;
		itemDetail.transform.Find ("icon").GetComponent<Image> ().sprite = itemController.GetItemSpriteFromCD (no + 1);
		// Searches sheet 0 linearly for item_cd no + 1; if no row matches, the name and
		// description keep the prefab's text.
		foreach (ItemData.Param param in itemController.itemData.sheets[0].list) {
			if (param.item_cd == no + 1) {
				itemDetail.transform.Find ("itemName").GetComponent<Text> ().text = param.item_name;
				itemDetail.transform.Find ("description").GetComponent<Text> ().text = param.description;
				break;
			}
		}
	}

	//アイテムの詳細を閉じる
	public void CloseItemDetail () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON);
		Destroy (itemDetail);
	}

	//閉じる
	public void CloseAlbum () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON);
		Destroy (gameObject);
	}
}
