/*
 * Shows a shop notice popup centred at unit scale under ui_popup_place; OK plays the button sound
 * and destroys the popup after Constant.SOUND_WAIT seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 課金ショップのお知らせアラート(クリスタル不足など)
/// </summary>
public class KakinShopAlert : MonoBehaviour {
	//アラートテキスト
	public Text text;

	void Start () {
		transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		transform.localScale = Vector2.one;
		transform.localPosition = Vector2.zero;
	}

	//OKボタン
	public void SelectOK () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BUTTON, 0.7f);
		Invoke ("DestroyWindow", Constant.SOUND_WAIT);
	}

	private void DestroyWindow () {
		Destroy (this.gameObject);
	}
}
