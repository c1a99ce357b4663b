/*
 * Renames the crystal shop window and caches AppCManager in Start, which must run before
 * BuyKakinItemProcess. Pressing a crystal item opens the AppC purchase screen, then copies
 * AppCManager's current crystal count into the UIManager crystal text.
 */
using UnityEngine;

/// <summary>
/// 課金ショップウィンドウ: クリスタルの購入(AppC)
/// </summary>
public class KakinShopWindow : KakinWindow {
	private AppCManager appCManager;

	void Start () {
		//ウィンドウ名変更
		this.name = Constant.GO_MAIN_KAKINSHOP_WINDOW;
		appCManager = GameObject.Find ("AppCManager").GetComponent<AppCManager> ();
	}

	//クリスタル商品が押された時の処理(KakinProcessから)
	public void BuyKakinItemProcess (GameObject item) {
		//AppCの購入画面
		appCManager.OpenAppCPurchase ();
		//上部 クリスタル数変更
		GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager> ().crystal.text = appCManager.GetCrystalCount ();
	}

}
