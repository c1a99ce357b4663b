/*
 * Closing a purchase window slides it right to local x 448 while the select window slides back to
 * local x 0, both linearly over 0.2 s; when this window's tween ends, its oncomplete calls
 * DestroyWindow to remove it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 課金ウィンドウ(着替え・リフォーム・ショップ)の共通: 閉じるとKakinSelectWindowへ戻る
/// </summary>
public class KakinWindow : MonoBehaviour {
	//ウィンドウ閉じるボタンが押された時の処理
	public void ReturnKakinselect() {
		//HUD再表示
		GameObject kakinSelectObj = GameObject.Find(Constant.GO_MAIN_KAKINSELECT_WINDOW);
		
		//戻るようにウィンドウが横移動
		Hashtable param = new Hashtable ();
		// Only x is given, so the tween leaves y and z where they are.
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
		iTween.MoveTo (kakinSelectObj, param);
	}	
	
	//ウィンドウ削除
	protected void DestroyWindow() {
		//ウィンドウ削除時にメモリ解放処理
		Destroy (this.gameObject);
	}
}
