/*
 * Collects the outcome of one adventure as running counters for AdventureResult to display and
 * apply. SetupAdvResultData must be called first: it zeroes the counters, creates the item list
 * and stores the stage, objective and recruit types. Each event method then bumps its counters.
 * objectiveType 0 selects the MHUNT rewards and any other value selects the THUNT rewards.
 * recruitType picks which stat receives the status gain.
 */
using UnityEngine;
using System.Collections;

public class AdventureResultData : MonoBehaviour {

    /// <summary>
    /// The MHUNT values apply when objectiveType is 0 and the THUNT values otherwise. For example,
    /// a normal win gives 20 status and 20 gold, or 5 status and 100 gold.
    /// </summary>
    private const int ENEMY_WIN_MHUNT_STATUS = 20;
    private const int ENEMY_WIN_MHUNT_GOLD = 20;
    private const int ENEMY_WIN_THUNT_STATUS = 5;
    private const int ENEMY_WIN_THUNT_GOLD = 100;

    private const int BOSS_WIN_MHUNT_STATUS = 40;
    private const int BOSS_WIN_MHUNT_GOLD = 100;
    private const int BOSS_WIN_THUNT_STATUS = 10;
    private const int BOSS_WIN_THUNT_GOLD = 300;

    private const int TREASURE_MHUNT_STATUS = 10;
    private const int TREASURE_THUNT_STATUS = 3;
    private const int TREASURE_MHUNT_GOLD = 80;
    private const int TREASURE_THUNT_GOLD = 600;

    /// <summary>
    /// Losses and traps add to fatigue directly and never go through AddChangeStatus.
    /// </summary>
    private const int LOSE_STATUS = 100;
    private const int TRAP_STATUS = 100;

    //結果データ格納用
    public int changeStr;
    public int changeInt;
    public int changeDex;
    public int changeApl;
    public int changeMrl;
    public int changeFat;
    public int battleCount;
    public int win;
    public int lose;
    public int money;
    public int chest;

    /// <summary>
    /// Holds SaveData.MyItemData entries and is only created by SetupAdvResultData.
    /// </summary>
    public ArrayList items;     //戦利品
    public int girlStage;       //娘ステージ
    public int objectiveType;   //目的タイプ
    public int recruitType;     //募集タイプ

    //入手したもの初期化（スケジュールから遷移した時に呼び出す）
    public void SetupAdvResultData(int stage, int objective, int recruit) {
        //リザルトパラメータ初期化
        changeStr = 0;
        changeInt = 0;
        changeDex = 0;
        changeApl = 0;
        changeMrl = 0;
        changeFat = 0;
        battleCount = 0;
        win = 0;
        lose = 0;
        money = 0;
        chest = 0;
        //入手したもの
        items = new ArrayList();

        // girlStage and objectiveType are later passed to ItemController.GetItemForAdventure when
        // an item chest opens.
        girlStage = stage;
        objectiveType = objective;
        recruitType = recruit;
    }

    //バトル勝利
    public void BattleWin() {
        // These defaults are always overwritten by the objectiveType branch below.
        int st = ENEMY_WIN_MHUNT_STATUS;
        int mn = ENEMY_WIN_MHUNT_GOLD;
        //募集内容によって変更
        if (objectiveType == 0) {
            st = ENEMY_WIN_MHUNT_STATUS;
            mn = ENEMY_WIN_MHUNT_GOLD;
        }
        else {
            st = ENEMY_WIN_THUNT_STATUS;
            mn = ENEMY_WIN_THUNT_GOLD;
        }

        // battleCount counts both wins and losses, so win + lose equals battleCount.
        this.battleCount++;
        this.win++;
        //募集内容に応じて増やすステータスを変更
        AddChangeStatus(st);
        //お金
        this.money += mn;
    }

    //バトルボス勝利
    public void BattleBossWin() {
        // Example with objectiveType 0 and recruitType 2: a boss win adds 40 to changeDex and 100
        // to money.
        int st = BOSS_WIN_MHUNT_STATUS;
        int mn = BOSS_WIN_MHUNT_GOLD;
        //募集内容によって変更
        if (objectiveType == 0) {
            st = BOSS_WIN_MHUNT_STATUS;
            mn = BOSS_WIN_MHUNT_GOLD;
        }
        else {
            st = BOSS_WIN_THUNT_STATUS;
            mn = BOSS_WIN_THUNT_GOLD;
        }

        this.battleCount++;
        this.win++;
        //募集内容に応じて増やすステータスを変更
        AddChangeStatus(st);
        //お金
        this.money += mn;
    }

    //バトル負け
    public void BattleLose() {
        this.battleCount++;
        this.lose++;

        //バトル負けペナルティ
        this.changeFat += LOSE_STATUS;
    }

    //宝箱 金
    public void TreasureMoney() {
        int st = TREASURE_MHUNT_STATUS;
        int mn = TREASURE_MHUNT_GOLD;
        //募集内容によって変更
        if (objectiveType == 0) {
            st = TREASURE_MHUNT_STATUS;
            mn = TREASURE_MHUNT_GOLD;
        }
        else {
            st = TREASURE_THUNT_STATUS;
            mn = TREASURE_THUNT_GOLD;
        }

        // chest counts every chest, whether it holds money, an item or a trap.
        this.chest++;
        //募集内容に応じて増やすステータスを変更
        AddChangeStatus(st);
        //お金
        this.money += mn;
    }

    //宝箱 武器
    public void TreasureItem() {
        int st = TREASURE_MHUNT_STATUS;
        //募集内容によって変更
        if (objectiveType == 0) {
            st = TREASURE_MHUNT_STATUS;
        }
        else {
            st = TREASURE_THUNT_STATUS;
        }

        this.chest++;
        //募集内容に応じて増やすステータスを変更
        AddChangeStatus(st);
        //装備
        SaveData.MyItemData item = GameObject.FindGameObjectWithTag("GameData").GetComponent<ItemController>().GetItemForAdventure(girlStage,objectiveType);
        // One item is added per item chest.
        items.Add(item);
    }

    //罠チェスト
    public void TreasureTrap() {
        this.chest++;
        //★疲労を増やす★
        this.changeFat += TRAP_STATUS;
    }

    //進めた場所に応じてステータスを変える
    private void AddChangeStatus(int status) {
        // A recruitType outside 0–4 adds nothing. Fatigue is never raised through this method.
        switch (recruitType) {
            case 0:
                this.changeStr += status;
                break;
            case 1:
                this.changeInt += status;
                break;
            case 2:
                this.changeDex += status;
                break;
            case 3:
                this.changeApl += status;
                break;
            case 4:
                this.changeMrl += status;
                break;
        }
    }
} //class
