/*
 * Forwards page-turn button presses in the item window to ItemManager. Each handler plays the
 * select sound, then asks for its list's current page plus or minus one. The page counters live on
 * ItemManager, and any range check is left to its view methods.
 */
using UnityEngine;

/// <summary>
/// アイテムウィンドウのページ送りボタンを押したイベント
/// </summary>
public class PagerButton : MonoBehaviour {
	//アイテムイベントマネージャ
	private ItemManager itemManager;
	//現在のページ
	private int nowPage;

//  **********************************************************************
//	Unityイベント
//
//	Start:アイテムマネージャを取得
//  **********************************************************************
	void Start () {
		// Looked up by name (GO_MAIN_ITEM_WINDOW) in Start, so that object must already exist
		// when this button starts.
		itemManager = GameObject.Find (Constant.GO_MAIN_ITEM_WINDOW).GetComponent<ItemManager>();

	}

//  **********************************************************************
//	  ページ送りボタンを押したイベント
//	
//	  引数：なし
//    戻り値：なし
//  **********************************************************************
	public void NextAllItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		// For allItemPage 2, this requests page 3, and PreviousAllItemPage requests page 1; no
		// bound is checked here.
		itemManager.ViewAllItemList (itemManager.allItemPage+1);
	}
	public void NextEquipItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		// The equip, use and other lists each keep their own page counter, which is passed along
		// with the matching ItemType.
		itemManager.ViewItemList (ItemManager.ItemType.equip, itemManager.equipItemPage+1);
	}
	public void NextUseItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		itemManager.ViewItemList (ItemManager.ItemType.useItem, itemManager.useItemPage+1);
	}
	public void NextOthreItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		itemManager.ViewItemList (ItemManager.ItemType.other, itemManager.othreItemPage+1);
	}

	public void PreviousAllItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		// From page 1 this asks for page 0; whether that page is accepted is up to
		// ViewAllItemList.
		itemManager.ViewAllItemList (itemManager.allItemPage-1);
	}
	public void PreviousEquipItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		itemManager.ViewItemList (ItemManager.ItemType.equip, itemManager.equipItemPage-1);
	}
	public void PreviousUseItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		itemManager.ViewItemList (ItemManager.ItemType.useItem, itemManager.useItemPage-1);
	}
	public void PreviousOthreItemPage() {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 0.7f);
		itemManager.ViewItemList (ItemManager.ItemType.other, itemManager.othreItemPage-1);
	}
}
