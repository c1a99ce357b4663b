/*
 * Holds the shop item that a buy-list row stands for.
 */
using UnityEngine;

public class ShopItemData : MonoBehaviour{
	public SaveData.MyItemData shopItem;
}
