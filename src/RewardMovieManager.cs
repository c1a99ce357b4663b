/*
 * Plays Adfurikun reward videos and grants one of three rewards when a video completes. A button
 * handler stores the wanted reward in rewardType and starts a coroutine, which polls every half
 * second until a video is ready and then plays it. The SDK reports progress through
 * MovieRewardCallback, and only COMPLETE leads to the handler for the last stored rewardType.
 * Start needs objects tagged MovieReward, UI and GameData.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RewardMovieManager : MonoBehaviour {
	private AdfurikunMovieRewardUtility adfuriUtil;
	private UIManager ui;
	private GameData gameData;
	
	private enum REWARD_TYPE {ADVENTURE = 0, GOLD = 1, CRYSTAL = 2};
    private REWARD_TYPE rewardType;
	
    void Start() {
		adfuriUtil = GameObject.FindGameObjectWithTag("MovieReward").GetComponent<AdfurikunMovieRewardUtility>();
        adfuriUtil.setMovieRewardSrcObject(gameObject);
		ui = GameObject.FindGameObjectWithTag("UI").GetComponent<UIManager>();
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
    }
	
	// Rewardコールバック
	public void MovieRewardCallback(ArrayList vars) {
		Debug.Log ("MovieRewardCallback");
		// The list holds the status, slot and ad-network name in that order; only the status is
		// used below.
		int type = (int)vars[0];
		string slot = (string)vars[1];
		string adnw = (string)vars[2];
		
		switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)type) {
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
				// スキップ
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
				// スキップ
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.COMPLETE:
				// rewardType is read when the video completes, so a button pressed before then
				// changes which reward is granted. Any value other than ADVENTURE or GOLD goes to
				// the crystal handler.
				if(rewardType == REWARD_TYPE.ADVENTURE){
					HandlerMovieComplete_Adventure();
				}else if(rewardType == REWARD_TYPE.GOLD){
					HandlerMovieComplete_Gold();
				}else{
					HandlerMovieComplete_Crystal();
				}
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE:
				// スキップ(再生はボタンのShowMovieRewardが準備を待って行う)
				break;
			default:
				break;
		}
	}
	
	/****************** ボタンControll *********************/
	public void OnClickShowMovie_Adventure() {
        rewardType = REWARD_TYPE.ADVENTURE;
		StartCoroutine("ShowMovieReward");
    }
	public void OnClickShowMovie_Gold() {
        rewardType = REWARD_TYPE.GOLD;
		StartCoroutine("ShowMovieReward");
    }
	public void OnClickShowMovie_Crystal() {
        rewardType = REWARD_TYPE.CRYSTAL;
		StartCoroutine("ShowMovieReward");
    }
	/***************Reward表示**************/
	IEnumerator ShowMovieReward() {
		// There is no timeout: if no video ever becomes ready, the coroutine keeps polling.
		while( !adfuriUtil.isPreparedMovieReward() ) {
			yield return new WaitForSeconds(0.5f);
		}
        adfuriUtil.playMovieReward();
	}
	
	/****************Rewardコールバック*******************/
	private void HandlerMovieComplete_Adventure() {
		Screen.orientation = ScreenOrientation.Portrait;
        ui.CloseRewardButton();
		//冒険最終日をリセット
		gameData.advLastDate = System.DateTime.Now.AddHours(-1 * Constant.ADV_RESET_TIME);
		//PlayerPrefsの冒険時間を初期化
		DateTime now = DateTime.Now;
		// The time is stored as the DateTime.ToBinary long written as text, so a reader must parse
		// it and convert it back with DateTime.FromBinary.
		PlayerPrefs.SetString("advRewardTime",now.ToBinary().ToString());
		
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ShowToast("冒険待機時間がリセットされました！");
		
		// If no object with this name exists, nothing is destroyed.
		if(GameObject.Find("AdvRewardWindow")){
			Destroy(GameObject.Find("AdvRewardWindow"));
		}
    }
	private void HandlerMovieComplete_Gold() {
		Screen.orientation = ScreenOrientation.Portrait;
        ui.CloseGoldRewardButton();
		//ゴールド2000追加
		gameData.money = gameData.money + 2000;
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.COIN);
		//PlayerPrefsのリワードゴールド受け取り時間を今年にセットする
		PlayerPrefs.SetInt("GoldRewardYear",gameData.year);
		
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ShowToast("2000Goldを手に入れました！");
		
        if (GameObject.Find("GoldRewardWindow"))
        {
			Destroy (GameObject.Find ("GoldRewardWindow"));
        }
    }
	private void HandlerMovieComplete_Crystal() {
		Screen.orientation = ScreenOrientation.Portrait;

		//クリスタルショップコンポーネント取得
		GameObject.Find(Constant.GO_MAIN_CRYSTALSHOP).GetComponent<CrystalShop>().ShowCrystalRewardWindow();
		
		Screen.orientation = ScreenOrientation.Portrait;
    }
}
