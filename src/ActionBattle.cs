/*
 * Runs the swipe battle: ActionBattleEnemy resets three hearts per side, shows the battle UI and
 * builds an arrow sequence, after which Update counts the timer slider down and reads swipes on
 * the pad. Each release becomes a direction code (0 up, 1 right, 2 down, 3 left) that is checked
 * against the next arrow. A correct one turns the arrow red and makes the character lunge, while a
 * wrong one or a timeout pauses input and sends the enemy at the player. When their tweens land,
 * the character and enemy scripts call back into DamageEnemy and DamagePlayer. These remove hearts
 * and either end the battle through AdventureProc or turn input back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionBattle : MonoBehaviour {

	//変数
	const string ANSWER_SPRITE = "answerSprite_";

	/// <summary>
	/// Receives BattleWin or BattleLose when either side's heart count reaches zero or below.
	/// </summary>
	private AdventureProc advProc;
    public GameObject battleInfo;
    public Slider timerSlider;
    public GameObject battlePad;



	/// <summary>
	/// Gates both the timer countdown and swipe reading in Update; cleared while an attack plays
	/// out and set again by DamageEnemy or DamagePlayer.
	/// </summary>
	private bool actionActiveFlg = false;
    /// <summary>
    /// Seconds since the last slider tick; reset to 0 on each tick, so time beyond 0.1 s is dropped
    /// rather than carried over.
    /// </summary>
    private float actionTimer = 0;

    //ドラッグ操作
    private bool bossFlg = false;
    /// <summary>
    /// True from the first frame a press is seen over the pad until ButtonUp evaluates the swipe.
    /// </summary>
    private bool actionDragFlg = false;
    /// <summary>
    /// World points from the effect camera with z forced to 100; only x and y decide the direction.
    /// </summary>
    private Vector3 swipeStartPosi;
    private Vector3 swipeEndPosi;
    private Camera mainCamera;

    //矢印指示
    public Sprite[] whiteArrows;    //白い矢印
    public Sprite[] redArrows;      //赤い矢印(変わる色)
    /// <summary>
    /// Direction codes to enter in order, matching ButtonUp's codes; they also index whiteArrows
    /// and redArrows, so both arrays need four sprites in the order up, right, down, left.
    /// </summary>
    private int[] arrowAnswers;     //矢印の回答
    public GameObject arrowPref;    //きせかえ矢じるし 基本型
    private GameObject actionObj;   //アクションオブジェクト
    private GameObject actionChara; //アクションキャラ
    /// <summary>
    /// Index of the next arrow to match; reset by MakeAnswer and advanced only on a correct swipe.
    /// </summary>
    private int nowCommandNo = 0;

    //体力
    public GameObject hartPref;     //ハートのプレハブ
    public GameObject hartAreaPlayer;   //プレイヤーのハート置き場
    public GameObject hartAreaEnemy;    //相手のハート置き場
    /// <summary>
    /// Starts at 3 and triggers BattleLose at zero or below; the heart objects are removed
    /// separately from this count.
    /// </summary>
    private int hartPlayer;         //プレイヤーの体力
	private int hartEnemy;          //相手の体力

    //エフェクト
    public GameObject trail;                //どろっぷれーる
    public GameObject attackEffectPref;     //アタックエフェクト
    public GameObject attackEffectEnemyPref;//アタックエフェクトエネミー
    public GameObject changeArrowEffectPref;//色が変わった時のエフェクト
	private GameData gameData;


	void Start () {
        // The effect camera, AdventureProc and GameData are looked up by name or tag, so they must
        // exist in the scene when this runs.
        mainCamera = GameObject.Find("EffectCamera").GetComponent<Camera>();
        advProc = GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureProc>();
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
	}

    /*================
     アクション開始
     ================*/
    public void ActionBattleEnemy( bool bossFlg ) {

        // Kept for MakeAnswer, which uses the STRONG count range instead of the ENEMY one when
        // set.
        this.bossFlg = bossFlg;
        actionChara = GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureProc>().actionChara;
        actionObj = GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureProc>().actionObject;

        hartPlayer = 3;
        hartEnemy = 3;
        //プレイヤーの体力を3にする
        foreach (Transform n in hartAreaPlayer.transform) { Destroy(n.gameObject); }
        for(int i = 1; i <= 3; i++) {
            GameObject hart = Instantiate(hartPref);
            hart.name = "hart";
            hart.transform.SetParent(hartAreaPlayer.transform);
            hart.transform.localScale = Vector2.one;
        }

        //相手の体力
        foreach (Transform n in hartAreaEnemy.transform) { Destroy(n.gameObject); }
        // Counting down here still makes exactly three hearts, the same as for the player.
        for (int i = 3; i >= 1; i--) {
            GameObject hart = Instantiate(hartPref);
            hart.name = "hart";
            hart.transform.SetParent(hartAreaEnemy.transform);
            hart.transform.localScale = Vector2.one;
        }



        //戦闘を表示
        battleInfo.SetActive(true);
        battlePad.SetActive(true);

        //キャラクターを戦闘状態にする
        actionChara.SendMessage("BattleReady");
        // MakeAnswer also refills the timer slider to 5 before input is enabled.
        MakeAnswer();
        nowCommandNo = 0;
        actionActiveFlg = true;

        // In tutorial mode the tutorial is advanced once the battle UI is up.
        if (GameObject.Find("TutorialSet") != null && gameData.saveData.tutoBattleFlg) {
            GameObject.Find("TutorialSet").GetComponent<TutorialManager>().NextTutorial();
        }

    }

    /*================
     処理
     ================*/
    void Update () {
        if (actionActiveFlg) {
            actionTimer += Time.deltaTime;
            // Each tick just over 0.1 s takes 0.1 from the slider, so a full slider of 5 lasts
            // about 50 ticks, a little over five seconds; in tutorial mode the timer never runs.
            if (actionTimer > 0.1f && !gameData.saveData.tutoBattleFlg) {
                actionTimer = 0;
                //タイマーを更新
                timerSlider.value -= 0.1f;
                // TimeUp clears actionActiveFlg, so it fires once per countdown.
                if (timerSlider.value <= 0) { TimeUp(); }
            }

            //入力操作
            FlickBattle();
        }
    }

    /*================
     戦闘操作
     ================*/
    void FlickBattle() {
        // A press counts only while the pointer is over the pad; moving off it with the button
        // held falls into the else branch and ends the swipe, just as a release does.
        if (Input.GetMouseButton(0) && isTouchPad()) {
            if (!actionDragFlg) {
                actionDragFlg = true;
                // Only the first held frame records the start point and shows the trail; later
                // frames move just the end point and the trail.
                swipeStartPosi = new Vector3(mainCamera.ScreenToWorldPoint(Input.mousePosition).x, mainCamera.ScreenToWorldPoint(Input.mousePosition).y, 100f);
                trail.transform.position = mainCamera.ScreenToWorldPoint(Input.mousePosition);
                trail.SetActive(true);
                // Trail time is 0.7 s while dragging and set to 0 on release, so old segments
                // vanish.
                trail.GetComponent<TrailRenderer>().time = 0.7f;
            }
            swipeEndPosi = new Vector3(mainCamera.ScreenToWorldPoint(Input.mousePosition).x, mainCamera.ScreenToWorldPoint(Input.mousePosition).y, 100f);
            trail.transform.position = mainCamera.ScreenToWorldPoint(Input.mousePosition);
        } else {
            ButtonUp();
        }
    }

    //ボタンを離したら処理
    void ButtonUp() {
        if (actionDragFlg) {
            // The direction uses the pointer position at release; this local hides the
            // swipeEndPosi field.
            Vector3 swipeEndPosi = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector3 disPosi = swipeEndPosi - swipeStartPosi;


            //距離
            if(Mathf.Abs(disPosi.x) > Mathf.Abs(disPosi.y)) {
                if(disPosi.x > 0) {
                    InputCommand(1);
                }else {
                    InputCommand(3);
                }
            } else {
                if (disPosi.y > 0) {
                    InputCommand(0);
                }else {
                    InputCommand(2);
                }
            }
            trail.GetComponent<TrailRenderer>().time = 0;
            trail.SetActive(false);
            actionDragFlg = false;
        }
    }

    //コマンド入力
    void InputCommand(int dis) {
        // The index stays in range because input stops as soon as the last arrow is matched.
        if (arrowAnswers[nowCommandNo] == dis) {

            // Every correct swipe starts a lunge whose completion only plays the hit.
            actionChara.SendMessage("AttackAnimation", false);
            //決められた指示の場所に向かって入力した場合
            ChangeArrow(nowCommandNo, dis);
            nowCommandNo++;
            if(nowCommandNo >= arrowAnswers.Length) {
                actionActiveFlg = false;
                // On the last arrow a second lunge with true follows; its completion runs Finish
                // on the character, which calls DamageEnemy.
                actionChara.SendMessage("AttackAnimation", true);
            }
             
        } else {
            // In tutorial mode a wrong swipe is ignored, so the fixed sequence simply waits for
            // the right input.
            if(!gameData.saveData.tutoBattleFlg) {
                ////違う指示の場合
                actionActiveFlg = false;
                // The enemy's tween ends by calling DamagePlayer(1), which resumes input at the
                // same arrow with the timer left where it was.
                actionObj.SendMessage("AttackEnemy", false);
            }
        }
    }

    //時間切れの処理
    void TimeUp() {
        actionActiveFlg = false;
        // true makes the enemy deal 3 damage, which empties the player's three hearts, so a
        // timeout loses the battle.
        actionObj.SendMessage("AttackEnemy", true);
    }


    void ChangeArrow(int arrowIndex, int direction) {
        GameObject changeArrowEffect = Instantiate(changeArrowEffectPref);
        // Arrows are found by their global name answerSprite_N, so no other scene object may share
        // that name.
        changeArrowEffect.transform.SetParent(GameObject.Find(ANSWER_SPRITE + arrowIndex).transform);
        changeArrowEffect.transform.localPosition = new Vector3(0,0,10);
        changeArrowEffect.transform.localScale = new Vector3(100,100,100);
        // The red sprite is picked by the entered direction, which equals the answer because only
        // matches reach here.
        GameObject.Find(ANSWER_SPRITE + arrowIndex).GetComponent<Image>().sprite = redArrows[direction];
    }
    public void ViewAttackEffect() {
        Instantiate(attackEffectPref);
    }
    public void ViewEnemyAttackEffect() {
        Instantiate(attackEffectEnemyPref);
    }
    //回答生成
    void MakeAnswer() {

        nowCommandNo = 0;
        // Each new sequence gets a full slider again.
        timerSlider.value = 5;
        GameObject arrowSpace = battleInfo.transform.Find("arrowSpace").gameObject;

        //全消去
        foreach (Transform n in arrowSpace.transform) { Destroy(n.gameObject); }

        int answerCount = 0;

        if (!gameData.saveData.tutoBattleFlg) {

            if (bossFlg) {
                // The integer Random.Range excludes its upper bound, so the count runs from
                // element 0 up to one less than element 1.
                answerCount = Random.Range(Constant.ADV_ACT_BATTLEARROW_STRONG[0], Constant.ADV_ACT_BATTLEARROW_STRONG[1]);
            } else {
                answerCount = Random.Range(Constant.ADV_ACT_BATTLEARROW_ENEMY[0], Constant.ADV_ACT_BATTLEARROW_ENEMY[1]);
            }

            arrowAnswers = new int[answerCount];
            for (int makeLoop = 0; makeLoop < answerCount; makeLoop++) {
                // A random code from 0 to 3; the same code picks the white sprite shown.
                arrowAnswers[makeLoop] = Random.Range(0, 4);

                GameObject arrow = Instantiate(arrowPref);
                arrow.name = ANSWER_SPRITE + makeLoop;
                arrow.transform.SetParent(arrowSpace.transform);
                arrow.transform.localScale = Vector2.one;

                Image arrowImage = arrow.GetComponent<Image>();
                arrowImage.sprite = whiteArrows[arrowAnswers[makeLoop]];
            }
        } else {
            // Fixed tutorial sequence: up, down, left, right (codes 0, 2, 3, 1).
            answerCount = 4;

            arrowAnswers = new int[answerCount];

            arrowAnswers[0] = 0;
            GameObject arrow = Instantiate(arrowPref);
            arrow.name = ANSWER_SPRITE + 0;
            arrow.transform.SetParent(arrowSpace.transform);
            arrow.transform.localScale = Vector2.one;
            Image arrowImage = arrow.GetComponent<Image>();
            arrowImage.sprite = whiteArrows[arrowAnswers[0]];

            arrowAnswers[1] = 2;
            GameObject arrow2 = Instantiate(arrowPref);
            arrow2.name = ANSWER_SPRITE + 1;
            arrow2.transform.SetParent(arrowSpace.transform);
            arrow2.transform.localScale = Vector2.one;
            Image arrowImage2 = arrow2.GetComponent<Image>();
            arrowImage2.sprite = whiteArrows[arrowAnswers[1]];

            arrowAnswers[2] = 3;
            GameObject arrow3 = Instantiate(arrowPref);
            arrow3.name = ANSWER_SPRITE + 2;
            arrow3.transform.SetParent(arrowSpace.transform);
            arrow3.transform.localScale = Vector2.one;
            Image arrowImage3 = arrow3.GetComponent<Image>();
            arrowImage3.sprite = whiteArrows[arrowAnswers[2]];

            arrowAnswers[3] = 1;
            GameObject arrow4 = Instantiate(arrowPref);
            arrow4.name = ANSWER_SPRITE + 3;
            arrow4.transform.SetParent(arrowSpace.transform);
            arrow4.transform.localScale = Vector2.one;
            Image arrowImage4 = arrow4.GetComponent<Image>();
            arrowImage4.sprite = whiteArrows[arrowAnswers[3]];
        }
    }

    //相手にダメージ
    public void DamageEnemy() {
        // Removes one heart found by name, then lowers the count that the win check uses.
        Destroy(hartAreaEnemy.transform.Find("hart").gameObject);
        hartEnemy--;
        if(hartEnemy <= 0) {
            advProc.BattleWin();
            actionActiveFlg = false;
        } else {
            // A surviving enemy gets a fresh sequence and a full timer before input resumes.
            MakeAnswer();
            actionActiveFlg = true;
        }
    }

    public void DamagePlayer(int dmg = 1) {

        // Only a damage of exactly 3 clears every heart; any other value removes a single heart
        // but still subtracts the full amount.
        if(dmg  == 3) {
            foreach (Transform n in hartAreaPlayer.transform) { Destroy(n.gameObject); }
        } else {
            Destroy(hartAreaPlayer.transform.Find("hart").gameObject);
        }

        hartPlayer -= dmg;
        if(hartPlayer <= 0) {
            advProc.BattleLose();
            actionActiveFlg = false;
        } else {
            // Input resumes without MakeAnswer, so the same sequence continues from the missed
            // arrow.
            actionActiveFlg = true;
        }
    }

    /// <summary>
    /// Only hides the UI; actionActiveFlg is left as it is.
    /// </summary>
    public void BattleEnd() {
        battleInfo.SetActive(false);
        battlePad.SetActive(false);
    }
    private bool isTouchPad() {
        // The pointer is converted to world space, and the collider found there must be named
        // padBg for the press to count.
        Vector2 inputAreaPosi = (Vector2)mainCamera.ScreenToWorldPoint(Input.mousePosition);
        Collider2D inputArea = Physics2D.OverlapPoint(inputAreaPosi);

        if (inputArea != null && inputArea.name == "padBg") {
            return true;
        }
        return false;
    }

}
