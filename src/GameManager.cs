/*
 * Coordinates the main scene. Start makes parties if none exist, restores the costume and
 * background, and checks for news. Update counts the adventure charge time from advLastDate until
 * Constant.ADV_CHARGE_TIME passes, then re-enables adventures and saves. ShowToast shows a message
 * for TOAST_TIME.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// メインシーンの管理: トースト表示、冒険のチャージ時間、起動時の準備
/// </summary>
public class GameManager : MonoBehaviour {
	const float TOAST_TIME = 2.5f;

	GameData gameData;
	UIManager ui;
	GameObject toast;			// トースト(Set_UIのtoast)
	DateTime chargeFrom;		// チャージ時間を数え始めた冒険日時
	float chargeTimer;			// advLastDateからの経過秒

	void Awake () {
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
	}

	void Start () {
		ui = GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager> ();
		toast = ui.transform.Find ("toast").gameObject;
		//パーティがなければ作る
		if (gameData.saveAdvPartyData.partys.Count == 0) {
			GetComponent<AdventureParty> ().MakeAdventureParty ();
		}
		if (!gameData.advAvailableFlg) {
			ChangeBtnAdvToCharge ();
		}
		//保存した衣装と背景
		ui.transform.Find ("CharactorSet/chara").GetComponent<CharactorTap> ().SetCharaNo (gameData.activeGirl.step, gameData.costumeNo);
		ui.transform.Find ("background").GetComponent<Image> ().sprite = Resources.Load<Sprite> (Constant.REFORM_IMG_PATH + Constant.REFORM_BG_IMG_NAME [gameData.reformNo]);
		//新着情報
		GameObject.Find ("InfoBoardManager").GetComponent<InfoBoardManager> ().CheckNewInfo ();
	}

	void Update () {
		if (gameData.advAvailableFlg) {
			return;
		}
		//advLastDateが変わったら(リセットなど)時計から数え直す
		if (gameData.advLastDate != chargeFrom) {
			chargeFrom = gameData.advLastDate;
			chargeTimer = (float)(DateTime.Now - chargeFrom).TotalSeconds;
		}
		chargeTimer += Time.deltaTime;
		//チャージ完了
		if (chargeTimer >= Constant.ADV_CHARGE_TIME) {
			// Once set, Update returns at its top line until adventures are used up again.
			gameData.advAvailableFlg = true;
			ui.btnAdvTime.enabled = false;
			gameData.SaveAllData ();
		}
	}

	//トースト表示
	public void ShowToast (string msg) {
		Debug.Log ("toast: " + msg);
		toast.GetComponent<Text> ().text = msg;
		toast.SetActive (true);
		// Restarts the hide timer, so a new toast gets its full 2.5 s.
		CancelInvoke ("HideToast");
		Invoke ("HideToast", TOAST_TIME);
	}

	void HideToast () {
		toast.SetActive (false);
	}

	//冒険ボタンをチャージ中にする
	public void ChangeBtnAdvToCharge () {
		// Looks up the UIManager itself, so this works whether or not Start has run yet.
		ui = GameObject.FindGameObjectWithTag ("UI").GetComponent<UIManager> ();
		ui.btnAdvTime.enabled = true;
	}
}
