/*
 * Shows the result of a finished adventure and, when closed, writes it into the game data. Awake
 * moves this window under the adventure process window and reads the AdventureResultData on that
 * same window, so that window and its data must already exist. Start copies the collected counters
 * into the text fields and adds one loot row per item. CloseAdventure applies the stats and loot
 * through ReflectStatus, resets the party and notifies the game manager. It then either rebuilds
 * the tutorial set or schedules an ad and the movie reward. Last, it saves, switches the BGM and
 * destroys the whole process window.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AdventureResult : MonoBehaviour {

    //要素
    ItemController itemController;

    //結果いろいろ
    public Text txtStr;         //STR
    public Text txtInt;         //INT
    public Text txtDex;         //DEX
    public Text txtApl;         //APL
    public Text txtMrl;         //MRL
    public Text txtFat;         //FAT
    public Text txtBattleCount; //enemy
    public Text txtWin;         //win
    public Text txtLose;        //lose
    public Text txtMoney;       //money
    public Text txtChest;       //chest
    
    public GameObject itemSet;  //戦利品セット
    public GameObject tutorialSet;  //チュートSET
    
    AdventureResultData resultData; //リザルトデータ

    /// <summary>
    /// Start picks a slot by the item's index, so row i sits 70*i units below the first row: item 0
    /// at y=0, item 1 at -70, item 2 at -140. Three slots are defined.
    /// </summary>
    Vector2[] itemSetPosition = new Vector2[] {
        new Vector2(0f,0f), new Vector2(0f,-70f), new Vector2(0f,-140f)
    };

    //初期化
    void Awake() {
        name = "AdventureResultWindow";
        // Because this window is a child of the process window, destroying that window at the end
        // of CloseAdventure also removes this one.
        transform.SetParent(GameObject.Find(Constant.GO_ADV_PROC_WINDOW).transform);
        transform.localScale = new Vector2(1f, 1f);

        //要素取得
        itemController = GameObject.FindGameObjectWithTag("GameData").GetComponent<ItemController>();

        //結果データ取得
        resultData = GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureResultData>();
    }

    /// <summary>
    /// Start runs after Awake, so resultData is already set when the texts are filled.
    /// </summary>
    void Start() {
        //パラメータ反映
        txtStr.text = resultData.changeStr.ToString();
        txtInt.text = resultData.changeInt.ToString();
        txtDex.text = resultData.changeDex.ToString();
        txtApl.text = resultData.changeApl.ToString();
        txtMrl.text = resultData.changeMrl.ToString();
        txtFat.text = resultData.changeFat.ToString();
        txtBattleCount.text = resultData.battleCount.ToString();
        txtWin.text = resultData.win.ToString();
        txtLose.text = resultData.lose.ToString();
        txtMoney.text = resultData.money.ToString();
        txtChest.text = resultData.chest.ToString();

        //得た装備
        for (int i = 0; i < resultData.items.Count; i++) {
            // items is an untyped ArrayList filled by AdventureResultData.TreasureItem, so each
            // entry is cast back to MyItemData.
            SaveData.MyItemData myItemData = resultData.items[i] as SaveData.MyItemData;
            GameObject obj = Instantiate(itemSet) as GameObject;
            obj.transform.SetParent(GameObject.Find("ItemSetPlace").transform);
            obj.transform.localScale = new Vector2(1f, 1f);
            obj.transform.localPosition = itemSetPosition[i];
            // The icon sprite path is ICON_ITEM_DIR followed by the item's icon name.
            obj.transform.Find("itemIcon").GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.ICON_ITEM_DIR + myItemData.itemDetail.icon);
            obj.transform.Find("itemName").GetComponent<Text>().text = myItemData.itemDetail.item_name;
        }
    }

    //冒険結果を反映
    private void ReflectStatus() {
        // Each change is added to the active girl's stat and then capped at MAX_STATUS. Only the
        // upper bound is checked. For example, a stat at MAX_STATUS-5 with a change of 20 ends at
        // MAX_STATUS.
        GameData gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        SaveData.GirlsData data = gameData.activeGirl;
        //パラメータアップ
        data.strength += resultData.changeStr;
        if (data.strength > Constant.MAX_STATUS) {
            data.strength = Constant.MAX_STATUS;
        }
        data.intelligence += resultData.changeInt;
        if (data.intelligence > Constant.MAX_STATUS) {
            data.intelligence = Constant.MAX_STATUS;
        }
        data.dextality += resultData.changeDex;
        if (data.dextality > Constant.MAX_STATUS) {
            data.dextality = Constant.MAX_STATUS;
        }
        data.appeal += resultData.changeApl;
        if (data.appeal > Constant.MAX_STATUS) {
            data.appeal = Constant.MAX_STATUS;
        }
        data.moral += resultData.changeMrl;
        if (data.moral > Constant.MAX_STATUS) {
            data.moral = Constant.MAX_STATUS;
        }
        // Fatigue is capped at the same MAX_STATUS as the other stats.
        data.fatigue += resultData.changeFat;
        if (data.fatigue > Constant.MAX_STATUS) {
            data.fatigue = Constant.MAX_STATUS;
        }
        // Money is added with no cap.
        gameData.money += resultData.money;
       
        //装備得るまたは落とす
        for (int i = 0; i < resultData.items.Count; i++) {
            SaveData.MyItemData myItemData = resultData.items[i] as SaveData.MyItemData;
            // Every looted item is passed to ItemController.LootItemToBag, which decides what
            // happens to it.
            itemController.LootItemToBag(myItemData);
        }
    }

    //冒険終了
	public void CloseAdventure () {
        //GoogleAnalyticsクリック解析
        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.LogScreen("CloseAdventure");
        }
        //冒険結果反映
        ReflectStatus();

        GameData gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        // The availability flag and the last adventure time are only changed outside the adventure
        // tutorial. During the tutorial the cooldown stays untouched.
        if (!gameData.saveData.tutoFlg_adv) {
            //冒険中フラグをOFFにして冒険できる時間をセット
            gameData.advAvailableFlg = false;
            gameData.advLastDate = DateTime.Now;
        }
        //パーティリセット
        gameData.saveAdvPartyData.partys = new ArrayList();

        //冒険しなおし用のボタンセットのセットアップ
        GameObject.FindGameObjectWithTag("GameManager").SendMessage("MakeAdventureParty");

        //冒険ボタンを戻す
        GameObject.Find("GameManager").SendMessage("ChangeBtnAdvToCharge");

        // If a TutorialSet is present, it is replaced by a fresh instance and no ad or movie
        // reward is shown.
        if (GameObject.Find("TutorialSet")) {
            // Destroy is deferred to the end of the frame, so for that frame the old set and the
            // new one share the name TutorialSet.
            Destroy(GameObject.Find("Set_UI").transform.Find("TutorialSet").gameObject);
            GameObject tutorialSetObj = Instantiate(tutorialSet) as GameObject;
            tutorialSetObj.name = "TutorialSet";
            tutorialSetObj.transform.SetParent(GameObject.Find("Set_UI").transform);
            tutorialSetObj.transform.localScale = new Vector2(1f, 1f);
            tutorialSetObj.transform.localPosition = new Vector2(0f, 0f);
            tutorialSetObj.GetComponent<TutorialManager>().SetTutorialStoryCount(28);
        }
        else {
            //広告を配信する
            AdController ad = GameObject.FindGameObjectWithTag("GameManager").GetComponent<AdController>();
            // adventureAd selects the ad network, and AD_NONE skips ads entirely.
            if (ad.adventureAd != Constant.AD_NONE) {
                if (ad.adventureAd == Constant.AD_SURUPASS) {
                    //Surupass
                    if (PlayerPrefs.GetInt("koukokuflg", 0) == 0) {
                        // Surupass is shown only while the PlayerPrefs key koukokuflg is 0, which
                        // is also its default when the key is missing.
                        GameObject.FindGameObjectWithTag("SuruPass").SendMessage("ShowSchedule", ad.advViewCount);
                    }
                }
                else if (ad.adventureAd == Constant.AD_ADMOB) {
                    //Admob
                    if (GameObject.FindGameObjectWithTag("AdmobManager")) {
                        // The Admob, i-mobile and Nend branches first check that their manager
                        // object exists before sending a message to it.
                        GameObject.FindGameObjectWithTag("AdmobManager").SendMessage("ShowInterstatial", ad.advViewCount);
                    }
                }
                else if (ad.adventureAd == Constant.AD_IMOBILE) {
                    //アイモバイル
                    if (GameObject.FindGameObjectWithTag("ISManager")) {
                        GameObject.FindGameObjectWithTag("ISManager").SendMessage("ViewInterstatial_Schedule", ad.advViewCount);
                    }
                }
                else if (ad.adventureAd == Constant.AD_NEND) {
                    //NEND
                    if (GameObject.FindGameObjectWithTag("NendInterstitial")) {
                        GameObject.FindGameObjectWithTag("NendInterstitial").SendMessage("ViewInterstatial_Schedule", ad.advViewCount);
                    }
                }
                else {
                    // Any adventureAd value not matched above falls back to the Surupass path.
                    if (PlayerPrefs.GetInt("koukokuflg", 0) == 0) {
                        GameObject.FindGameObjectWithTag("SuruPass").SendMessage("ShowSchedule", ad.advViewCount);
                    }
                }
            }
            //★仕様変更★広告動画リワードイベント出し分け処理
            //スケジュールに戻る
            GameObject.FindGameObjectWithTag("UI").GetComponent<UIManager>().ShowMovieReward_Adventure();
        }
        //データ保存
        gameData.SaveAllData();
        //BGM変更
        SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.MAIN, 0.6f, true);
        //冒険終了リザルト閉じる
        Destroy(GameObject.Find(Constant.GO_ADV_PROC_WINDOW));
    }
} //class
