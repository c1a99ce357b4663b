/*
 * Confirmation popup for a birthday present. The caller first sets either an item or a gold
 * amount, which also writes the message. OK passes that choice to the EventBirthManager on
 * BirthEvent, and both buttons play the button sound and close the popup after
 * Constant.SOUND_WAIT.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 誕生日プレゼントの確認アラート
/// </summary>
public class PresentAlert : MonoBehaviour {
	public Text text;

	SaveData.MyItemData selectItemData;
	int selectGold;

	void Start()
	{
		transform.SetParent(GameObject.Find("ui_popup_place").transform);
		transform.localScale = new Vector2(1.0f, 1.0f);
		transform.localPosition = new Vector2(0.0f, 0.0f);
	}

	public void SetPresentItemMsg(SaveData.MyItemData itemData)
	{
		selectItemData = itemData;
		text.text = "【" + itemData.itemDetail.item_name + "】\r\nをプレゼントします。\r\nよろしいですか？";
	}

	public void SetPresentGoldMsg(int gold)
	{
		selectGold = gold;
		if (gold == 0) {
			text.text = "プレゼントしません。\r\nよろしいですか？";
		} else {
			text.text = "【" + gold.ToString() + "G】\r\nをお小遣いにあげます。\r\nよろしいですか？";
		}
	}

	public void SelectOK()
	{
		EventBirthManager birthManager = GameObject.Find("BirthEvent").GetComponent<EventBirthManager>();
		// An item set through SetPresentItemMsg takes priority. Otherwise selectGold is spent; it
		// stays 0 if neither setter was called, which is the same as the "not giving anything"
		// choice.
		if (selectItemData != null) {
			birthManager.RemovePresentItem(selectItemData);
		} else {
			birthManager.ExpendGold(selectGold);
		}
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON, 0.7f);
		Invoke("DestroyWindow", Constant.SOUND_WAIT);
	}

	public void SelectNO()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON, 0.7f);
		Invoke("DestroyWindow", Constant.SOUND_WAIT);
	}

	void DestroyWindow()
	{
		Destroy(gameObject);
	}
}
