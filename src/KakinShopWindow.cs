using UnityEngine;
using System.Collections;

/// <summary>
/// 課金ショップウィンドウ: クリスタルの購入(AppC)
/// </summary>
public class KakinShopWindow : MonoBehaviour {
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

	//ウィンドウを閉じるボタンが押された時の処理
	public void ReturnKakinselect() {
		GameObject KakinselectObj = GameObject.Find(Constant.GO_MAIN_KAKINSELECT_WINDOW);

		//戻るようにウィンドウを横移動、選択ウィンドウは元の位置へ
		Hashtable param = new Hashtable ();
		param.Add ("x", 448.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		param.Add ("oncompletetarget", this.gameObject);
		param.Add ("oncomplete", "DestroyWindow");
		iTween.MoveTo (this.gameObject, param);
		param = new Hashtable ();
		param.Add ("x", 0.0f);
		param.Add ("time", 0.2f);
		param.Add ("islocal", true);
		param.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (KakinselectObj, param);
	}

	//ウィンドウ削除
	private void DestroyWindow() {
		Destroy (this.gameObject);
	}
}
