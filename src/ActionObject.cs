/*
 * Moves the enemy object during a battle with iTween and reports its hits to ActionBattle. On
 * start it attaches itself to the object named actionObjDaiza at local origin, the x it returns to
 * after every move. AttackEnemy lunges to x -110 and, when the tween ends, deals 1 or 3 damage to
 * the player by SendMessage before sliding back. Lose retreats, then shakes the object and shrinks
 * it flat.
 */
using System.Collections;
using UnityEngine;

public class ActionObject : MonoBehaviour {

    public enum STAT {
        STOP,       //待機中
        WALK,       //歩行中
        ATTACK,     //攻撃中
        DOWN,       //ダウン
        VICTORY,    //勝利
        LOSE,       //敗北
        TREASURE,   //宝箱
    };

    //参照スクリプト
    ActionBattle actionB;

    //アクションの時間
    float attackTime = 0.7f;
    float attackPosi = -110;

    //アクションステータス
    private float timer;
    private STAT status = STAT.STOP;

    void Start () {
        actionB = GameObject.Find("actionSet").GetComponent<ActionBattle>();
        // Scale and position are reset after reparenting so the object sits at the stand's origin
        // at unit size.
        this.transform.SetParent(GameObject.Find("actionObjDaiza").transform);
        this.transform.localScale = new Vector2(1,1);
        this.transform.localPosition = new Vector2(0,0);
        timer = 0;

    }
	void Update () {
		
	}





    public void ChangeStat(STAT argStat) {
        status = argStat;
    }
    public void Win() {

        status = STAT.VICTORY;
        iTween.Stop(this.gameObject);
        MoveStartPoint();


    }

    public void Lose() {

        status = STAT.LOSE;
        iTween.Stop(this.gameObject);
        MoveStartPoint();

        // The defeat effect starts after 0.5 s, the length of the retreat, and stops any tween
        // still running.
        Invoke("DefeatEnemy", 0.5f);

    }

    public void MoveStartPoint() {

        iTween.Stop(this.gameObject);
        Hashtable hash = new Hashtable();
        hash.Add("x", 0f);
        hash.Add("time", 0.5f);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);

        iTween.MoveTo(this.gameObject, hash);

    }

    //攻撃スタート
    public void AttackEnemy(bool finish = false) {

        // A 0.1 s lunge; finish true ends in AttackBackFinish with 3 damage, as TimeUp requests,
        // and false ends in AttackBack with 1 damage.
        Hashtable hash = new Hashtable();
        hash.Add("x", attackPosi);
        hash.Add("time", .1f); // スライドアニメ時間 
        hash.Add("oncompletetarget", this.gameObject);
        if (finish) {
            //アニメ終了後に呼ぶ関数
            hash.Add("oncomplete", "AttackBackFinish");

        } else {
            //アニメ終了後に呼ぶ関数
            hash.Add("oncomplete", "AttackBack");
        }

        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);
        iTween.MoveTo(this.gameObject, hash);
    }
    //攻撃して帰ってくる
    void AttackBack() {

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);

        actionB.SendMessage("ViewEnemyAttackEffect");
        // SendMessage passes 1 as DamagePlayer's argument, and that call turns input back on if
        // hearts remain.
        actionB.SendMessage("DamagePlayer",1);
        Hashtable hash = new Hashtable();
        hash.Add("x", 0f);
        hash.Add("time", .2f); // スライドアニメ時間 
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(this.gameObject, hash);
    }

    void AttackBackFinish() {

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);

        actionB.SendMessage("ViewEnemyAttackEffect");
        // 3 damage empties the player's full three hearts, so this hit loses the battle.
        actionB.SendMessage("DamagePlayer", 3);
        Hashtable hash = new Hashtable();
        hash.Add("x", 0f);
        hash.Add("time", .2f); // スライドアニメ時間 
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(this.gameObject, hash);
    }



    //やられた時の演出
    public void DefeatEnemy() {

        iTween.Stop(this.gameObject);

        Hashtable hash = new Hashtable();
        // Shakes by 0.05 on x for 5 s while the x scale shrinks to 0 over the same 5 s, squeezing
        // the object flat.
        hash.Add("amount", new Vector3(.05f, 0f, 0f));
        hash.Add("time", 5f);
        iTween.ShakePosition(this.gameObject, hash);

        hash = new Hashtable();
        hash.Add("x", 0f);
        hash.Add("time", 5f);
        iTween.ScaleTo(this.gameObject, hash);
    }

    //宝箱を開ける
    public void OpenChest() {
        // Needs an Animator on this object with a trigger named OpenChest.
        this.GetComponent<Animator>().SetTrigger("OpenChest");
    }
}
