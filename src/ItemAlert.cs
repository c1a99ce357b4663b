/*
 * Confirmation popup for one item. SetSelectItem stores the item and words the prompt by its type.
 * SelectOK sends EquipItem or UseItem, with the item, to the item window by SendMessage. Both
 * buttons play the click sound and destroy the popup after Constant.SOUND_WAIT.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテムの装備・使用の確認アラート
/// </summary>
public class ItemAlert : MonoBehaviour {
	//アラートテキスト
	public Text text;
	//選んだアイテムデータ
	private SaveData.MyItemData selectItemData;

	void Start () {
		//アラートウィンドウの配置
		transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		transform.localScale = new Vector2 (1.0f, 1.0f);
		transform.localPosition = new Vector2 (0.0f, 0.0f);
	}

	//選んだアイテムをセット
	public void SetSelectItem (SaveData.MyItemData item) {
		selectItemData = item;
		// Only the equip type gets the equip prompt; every other type is worded as use.
		if (item.itemDetail.item_type == (int)ItemManager.ItemType.equip) {
			text.text = "【" + item.itemDetail.item_name + "】\r\nを装備します。\r\nよろしいですか？";
		} else {
			text.text = "【" + item.itemDetail.item_name + "】\r\nを使います。\r\nよろしいですか？";
		}
	}

	//OK・YESボタン: 装備または使用
	public void SelectOK () {
		if (selectItemData.itemDetail.item_type == (int)ItemManager.ItemType.equip) {
			GameObject.Find (Constant.GO_MAIN_ITEM_WINDOW).SendMessage ("EquipItem", selectItemData);
		} else {
			GameObject.Find (Constant.GO_MAIN_ITEM_WINDOW).SendMessage ("UseItem", selectItemData);
		}
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		// The popup is destroyed only after SOUND_WAIT, leaving time for the click sound.
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}

	//NOボタン
	public void SelectNO () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}

	private void DestroyWindow () {
		Destroy (this.gameObject);
	}
}
