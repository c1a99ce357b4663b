/*
 * Confirmation popup that unequips the active girl's item. SelectOK clears the equipped flag on
 * the matching entry in gameData.itemList, resets the girl's equip number and name, zeroes her
 * item stat bonuses, and asks ItemManager to redraw. Both buttons then remove the popup after
 * Constant.SOUND_WAIT.
 */
using UnityEngine;
using UnityEngine.UI;
using static SaveData;

/// <summary>
/// アイテム外すアラート
/// </summary>
public class TakeOffAlert : MonoBehaviour {
	// ****** メンバ変数 ******
	//アラートテキスト
	public Text text;
	//選んだアイテムデータ
	private MyItemData selectItemData;
	//GameDataオブジェクト
	private GameObject game;
	private GameData gameData;

	// ********** Unityイベント ***********
	void Awake() {

	}

	// Use this for initialization
	void Start () {
		//アラートウィンドウの配置
		transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		transform.localScale = new Vector2 (1.0f, 1.0f);
		transform.localPosition = new Vector2 (0.0f, 0.0f);

		//パラメータ初期化
		game = GameObject.FindGameObjectWithTag ("GameData");
		gameData = game.GetComponent<GameData> ();
	}

	// ******** クリックイベント **********
	//OK・YESボタンが押された時のイベント
	//アイテムを外す
	public void SelectOK() {
		// Equip number 0 means nothing is equipped, so the search runs only for a real item
		// number; only the first item with a matching itemNo is cleared.
		if (gameData.activeGirl.equipItemNo != 0) {
			for (int i=0; i<gameData.itemList.Count; i++) {
				if (gameData.activeGirl.equipItemNo == (gameData.itemList [i] as MyItemData).itemNo) {
					(gameData.itemList [i] as MyItemData).equiped = false;
					break;
				}
			}
		}
		// These resets run even when no matching item was found in itemList.
		gameData.activeGirl.equipItemNo = 0;
		gameData.activeGirl.equipItemName = string.Empty;

		// The bonuses are set to zero directly, not recomputed from other items.
		gameData.activeGirl.itemStr = 0;
		gameData.activeGirl.itemInt = 0;
		gameData.activeGirl.itemApeal = 0;
		gameData.activeGirl.itemMoral = 0;
		gameData.activeGirl.itemDex = 0;

		//画面の再描画処理
		GameObject.Find(Constant.GO_MAIN_ITEM_WINDOW).GetComponent<ItemManager> ().AfterTakeOffItemList ();

		//SE音再生
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		//しばらく待って、ウィンドウ削除
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}

	//NOボタンが押された時のイベント
	public void SelectNO() {
		//SE音再生
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		//しばらく待って、ウィンドウ削除
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}

	//ウィンドウ削除
	private void DestroyWindow() {
		Destroy (this.gameObject);
	}
}
