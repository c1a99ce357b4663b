/*
 * Acts as the shop's pop-up dialog. The manager sets its message and selected item, the OK buttons
 * send that item back to the shop window by SendMessage, and every button closes the dialog after
 * a delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopAlert : MonoBehaviour
{
	public Text text;

	SaveData.MyItemData selectItemData;
	
	void Start()
	{
		// Start runs after the creator's own SetParent, so the dialog ends up under
		// "ui_popup_place" whatever parent it was given, with scale and position reset for that
		// parent.
		transform.SetParent(GameObject.Find("ui_popup_place").transform);
		transform.localScale = new Vector2(1.0f, 1.0f);
		transform.localPosition = new Vector2(0.0f, 0.0f);
	}

	public void SetSelectItem(SaveData.MyItemData itemData)
	{
		selectItemData = itemData;
	}

	public void SetBuyItemMsg(SaveData.MyItemData itemData)
	{
		selectItemData = itemData;
		transform.Find("Text").GetComponent<Text>().text = "【" + itemData.itemDetail.item_name + "】\r\nを買います。\r\nよろしいですか？";

	}

	public void SetSellItemMsg(SaveData.MyItemData itemData)
	{
		selectItemData = itemData;
		transform.Find("Text").GetComponent<Text>().text = "【" + itemData.itemDetail.item_name + "】\r\nを売ります。\r\nよろしいですか？";
	}

	public void SellItemOK()
	{
		GameObject.Find(Constant.GO_MAIN_SHOP_WINDOW).SendMessage("SellItem",selectItemData);
		
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON, 0.7f);
		// Invoke waits Constant.SOUND_WAIT seconds before destroying, so the dialog stays on
		// screen while the button sound plays.
		Invoke("DestroyWindow", Constant.SOUND_WAIT);
	}

	public void BuyItemOK()
	{
		GameObject.Find(Constant.GO_MAIN_SHOP_WINDOW).SendMessage("BuyItem",selectItemData);
		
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
