// Stand-in for the AppC Cloud SDK: its purchase API keeps item counts in PlayerPrefs (as the real
// one keeps them synced on the device), and its purchase view is a billing stand-in that sells nothing.
using UnityEngine;

public class AppCCloud {
	public enum API { PURCHASE, DEVICE_SYNC }

	public readonly PurchaseApi Purchase = new PurchaseApi();

	public AppCCloud On(API api) { return this; }

	public AppCCloud Start() { return this; }

	public class PurchaseApi {
		static string Key(string name) { return "appc_item_" + name; }

		public int GetItemCount(string name) { return PlayerPrefs.GetInt(Key(name), 0); }

		public void SetItemCount(string name, int count) { PlayerPrefs.SetInt(Key(name), count); }

		public void AddItemCount(string name, int count) { SetItemCount(name, GetItemCount(name) + count); }

		public void OpenPurchaseView() { Host.Print("appc: purchase view opened; nothing bought (unpaid)"); }
	}
}
