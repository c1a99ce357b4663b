/*
 * Drives the player character's sprite and movement in battles and treasure scenes. Other scripts
 * set its state or call it by SendMessage. Update only animates the walk cycle and holds the idle
 * or victory frame, while attacks, retreats, victory bounces and the treasure walk are iTween
 * moves. A lunge to x 0 ends in Attack or Finish. Both play the hit sound and effect through
 * ActionBattle and slide back to x -100, and Finish also calls DamageEnemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActionChara : MonoBehaviour {

    public enum STAT {
        STOP,       //待機中
        WALK,       //歩行中
        ATTACK,     //攻撃中
        DOWN,       //ダウン
        VICTORY,    //勝利
        LOSE,       //敗北
        TREASURE,   //宝箱
    };

    //参照オブジェクト
    ActionBattle actionB;

    //定数
    float[] attackCharaPosiX = new float[2] { -100, 0 };    //攻撃の画像の位置
    /// <summary>
    /// Local position restored by ResetPosition.
    /// </summary>
    Vector2 startPosition = new Vector2(-103.2f, -44.2f);    //初期の開始位置
    /// <summary>
    /// Local x the character walks to before Unlock runs.
    /// </summary>
    float tresureCharaPosition = 32.3f;

    //時間設定
    float attackTime = 0.7f;
    /// <summary>
    /// Seconds each walk frame is shown.
    /// </summary>
    float walkTime = 0.2f;

    //ステータス
    private STAT status = STAT.STOP;

    //タイマー
    private float attackTimer;
    private float walkTimer;

    //スプライト
    public Sprite[] walkSprite;     //歩くモーションの配列
    public Sprite attackSprite;     //攻撃したキャラ
    public Sprite backSprite;       //下がってるキャラ
    public Sprite victorySprite;    //勝ったとき
    public Sprite loseSprite;       //負けたとき
    public Sprite unlockSprite;     //鍵を開けたキャラ
    public Sprite trapSprite;       //罠発動したキャラ



    /// <summary>
    /// Index of the current walk frame, wrapped to the length of walkSprite.
    /// </summary>
    private int walkflg = 0;
    ///////////////////////////////////////////////////////

    public Image charaImg;





    void Start () {
        // ActionBattle is taken from the object named actionSet, which must exist when this
        // starts.
        actionB = GameObject.Find("actionSet").GetComponent<ActionBattle>();
        walkTimer = 0;
    }

    public void ChangeStat(STAT argStat) {
        status = argStat;
    }

    void Update () {
		
        //歩行状態なら画像の切り替え
        if(status == STAT.WALK) {
            walkTimer += Time.deltaTime;
            // Advances one frame every 0.2 s and wraps to 0 past the end of walkSprite; time
            // beyond 0.2 s is dropped.
            if(walkTimer >= walkTime) {
                walkTimer = 0;
                walkflg++;
                if(walkflg >= walkSprite.Length) { walkflg = 0; }
                SetSprite(walkSprite[walkflg]);
            }
        }

        if(status == STAT.STOP) {
            // Set every frame while stopped, so walkSprite needs at least two entries.
            SetSprite(walkSprite[1]);
        }

        if(status == STAT.VICTORY) {
            //最勝利
            SetSprite(victorySprite);
        }


    }

    //位置をリセット
    public void ResetPosition() {

        //位置を戻す
        this.transform.localPosition = startPosition;
        SetSprite(walkSprite[0]);
        // Clearing walkTimer makes the next walk frame change wait a full 0.2 s.
        walkTimer = 0;
        attackTimer = 0;
    }

    public void MoveStartPoint() {

        //画像の切り替え
        SetSprite(backSprite);

        // Stops any running tween so a lunge still in progress does not fight the retreat.
        iTween.Stop(this.gameObject);
        Hashtable hash = new Hashtable();
        hash.Add("x", attackCharaPosiX[0]);
        hash.Add("time", 0.5f);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);
        iTween.MoveTo(this.gameObject, hash);

    }

    public void AttackAnimation(bool finishFlg = false) {

        //画像の切り替え
        SetSprite(attackSprite);

        // Lunges to x 0 in 0.1 s; iTween then calls the named method on this object, Finish when
        // finishFlg is true and Attack otherwise.
        Hashtable hash = new Hashtable();
        hash.Add("x", attackCharaPosiX[1]);
        hash.Add("time", .1f); // スライドアニメ時間 
        hash.Add("oncompletetarget", this.gameObject);
        if (finishFlg) {
            //アニメ終了後に呼ぶ関数
            hash.Add("oncomplete", "Finish");

        } else {
            //アニメ終了後に呼ぶ関数
            hash.Add("oncomplete", "Attack");
        }

        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);
        iTween.MoveTo(this.gameObject, hash);
    }

    //宝箱を開ける
    public void MoveToUnlockTresure() {
        // A two-second linear walk to the chest, after which Unlock swaps in the unlocking sprite.
        Hashtable hash = new Hashtable();
        hash.Add("x", tresureCharaPosition);
        hash.Add("time", 2f);
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("oncompletetarget", this.gameObject);
        hash.Add("oncomplete", "Unlock");
        iTween.MoveTo(this.gameObject, hash);
    }

    //戦闘状態にする
    public void BattleReady() {
        // Update does not handle ATTACK, so the sprite set here stays until an attack or another
        // method replaces it.
        status = STAT.ATTACK;
        SetSprite(backSprite);
    }

    //指で開けた
    void Unlock() {
        status = STAT.TREASURE;
        SetSprite(unlockSprite);
    }







    public void StopChara() {
        status = STAT.STOP;
    }



    //罠にかかったらくるくるする
    public void TrapChara() {
        SetSprite(trapSprite);
    }

    //バンザイ
    public void Victory() {
        // VICTORY makes Update reapply victorySprite every frame, so the retreat keeps the victory
        // pose.
        status = STAT.VICTORY;
        iTween.Stop(this.gameObject);
        MoveStartPoint();    
        
        // The coroutine starts the bounce one second later.
        StartCoroutine ("PauseVictory" );
    }

    //勝利
    IEnumerator PauseVictory ()               //コルーチンのメソッド
    {

        SetSprite(victorySprite);

        yield return new WaitForSeconds(1.0f);

        Hashtable hash = new Hashtable();
        hash.Add("time", 0.2f);
        hash.Add("y", 14f);
        hash.Add("islocal", true);
        // A ping-pong loop moves only the image child up to y 14 and back until StopJump, which
        // also returns it to y 0.
        hash.Add("looptype", iTween.LoopType.pingPong);
        iTween.MoveTo(charaImg.gameObject, hash);


    }

    //跳ねるのをやめる
    public void StopJump() {
        iTween.Stop(charaImg.gameObject);
        charaImg.gameObject.transform.localPosition = new Vector2(charaImg.gameObject.transform.localPosition.x, 0);
    }




    //歩く
    public void WalkChara() {
        status = STAT.WALK;
    }

    //負け
    public void Lose() {
        // Update does not handle LOSE, so the loseSprite set by PauseLose stays.
        status = STAT.LOSE;

        iTween.Stop(this.gameObject);
        MoveStartPoint();

        StartCoroutine("PauseLose");
    }
    IEnumerator PauseLose() {
        SetSprite(loseSprite);
        yield return new WaitForSeconds(1.0f);
    }

    /*************************************

     攻撃系

     *************************************/

    //攻撃した結果
    void Attack() {

        // iTween runs this when a lunge with finishFlg false ends: sound, effect, then a 0.2 s
        // slide back to the resting x.
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);

        actionB.SendMessage("ViewAttackEffect");


        //画像の切り替え
        SetSprite(backSprite);

        Hashtable hash = new Hashtable();
        hash.Add("x", attackCharaPosiX[0]);
        hash.Add("time", .2f); // スライドアニメ時間 
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);
        iTween.MoveTo(this.gameObject, hash);



    }
    void Finish() {

        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);

        //アクションシステムの攻撃メソッドを呼ぶ
        actionB.SendMessage("ViewAttackEffect");

        // Only Finish calls DamageEnemy, so the enemy loses a heart only after the whole sequence
        // is matched.
        actionB.SendMessage("DamageEnemy");


        //画像の切り替え
        SetSprite(backSprite);

        Hashtable hash = new Hashtable();
        hash.Add("x", attackCharaPosiX[0]);
        hash.Add("time", .2f); // スライドアニメ時間 
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("islocal", true);
        iTween.MoveTo(this.gameObject, hash);



    }


    /// <summary>
    /// SetNativeSize resizes the image to each sprite's own size, so frames of different sizes keep
    /// their proportions.
    /// </summary>
    void SetSprite(Sprite sprite) {
        charaImg.sprite = sprite;
        charaImg.SetNativeSize();
    }
}
