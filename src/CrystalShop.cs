/*
 * On a finished video reward, adds one crystal through AppCManager, shows AppCManager's new count
 * in the header, and opens a notice popup.
 */
using UnityEngine;

/// <summary>
/// クリスタルショップ: 動画リワードでクリスタルを1個もらう
/// </summary>
public class CrystalShop : MonoBehaviour {
	//リワード受け取りのポップアップ
	public GameObject rewardAlert;

	void Start () {
		//ウィンドウ名変更
		this.name = Constant.GO_MAIN_CRYSTALSHOP;
	}

	//動画リワード完了：クリスタル1個追加
	public void ShowCrystalRewardWindow () {
		AppCManager appC = GameObject.Find ("AppCManager").GetComponent<AppCManager> ();
		appC.AddCrystalToAppC (1);
		//クリスタル数を更新
		GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager> ().crystal.text = appC.GetCrystalCount ();
		//受け取りのお知らせ
		GameObject alert = Instantiate (rewardAlert);
		alert.GetComponent<KakinShopAlert> ().text.text = "クリスタルの原石を1個手に入れました！";
	}
}
