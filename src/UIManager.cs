/*
 * Main UI controller. On Start it shows AppCManager's crystal count, and it shows the gold reward
 * button only when the year stored under the PlayerPrefs key GoldRewardYear differs from
 * GameData.year. Its other methods toggle the reward buttons and open the adventure-reset reward
 * popup centred under ui_popup_place.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メインUI(Set_UI): 冒険ボタン、クリスタル数、動画リワードのボタン
/// </summary>
public class UIManager : MonoBehaviour {
	public Button btnAdvTime;			// 冒険チャージ中ボタン
	public Text crystal;				// クリスタル数
	public GameObject rewardButton;		// 冒険リセット動画ボタン
	public GameObject goldRewardButton;	// 2000G動画ボタン
	public GameObject advRewardWindow;	// 冒険リセット動画のポップアップ

	GameData gameData;

	void Start () {
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		crystal.text = GameObject.Find ("AppCManager").GetComponent<AppCManager> ().GetCrystalCount ();
		//ゴールドの動画リワードは年に一回
		goldRewardButton.SetActive (PlayerPrefs.GetInt ("GoldRewardYear", 0) != gameData.year);
	}

	//冒険リセット動画のポップアップを出す
	public void ShowMovieReward_Adventure () {
		rewardButton.SetActive (true);
		GameObject rewardWindow = Instantiate (advRewardWindow);
		rewardWindow.name = "AdvRewardWindow";
		rewardWindow.transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		rewardWindow.transform.localScale = Vector2.one;
		rewardWindow.transform.localPosition = Vector2.zero;
	}

	public void CloseRewardButton () {
		rewardButton.SetActive (false);
	}

	public void CloseGoldRewardButton () {
		goldRewardButton.SetActive (false);
	}
}
