/*
 * Animates the player's mini character on the adventure screen. Awake reads the active girl's data
 * and loads a full sprite set whose names are built from her step value. It then fades the
 * character in. Update gives per-frame behaviour for the walk, stop, treasure and trap states.
 * Battle, victory and loss run as chained iTween moves and their completion callbacks, and the
 * strikes report to actionBattle through SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AdventureChara : MonoBehaviour {

	//共通
	const string MINICHARA_DIR = "MiniChara/Adventure/";//ミニキャラ画像のフォルダ
	/// <summary>
	/// File names are MINICHARA_DIR, then step as two digits, then a suffix; with step 3, victory
	/// loads "MiniChara/Adventure/03_b_01".
	/// </summary>
	const string MINICHARA_FILE_VICTORY = "_b_01";//方向
	const string MINICHARA_FILE_LOOSE = "_b_02";//方向
	const string MINICHARA_FILE_DASH = "_b_07";//方向
	/// <summary>
	/// Read once in Awake; its step decides which sprite set InitSprite loads.
	/// </summary>
	SaveData.GirlsData girlData;//選択中のキャラ情報
	public GameObject chara;//キャラクタを表示する親オブジェクト
	Image charaImg;//キャラクタを表示するイメージ
	/// <summary>
	/// Update handles only WALK, STOP, WALK2, STOP2, TREASURE and TRAP; the other states just stop
	/// the per-frame sprite changes while the methods that set them do their own work.
	/// </summary>
	public enum CHARA_ACTION{
		VICTORY,
		LOOSE,
		WALK,
		STOP,
		WALK2,
		STOP2,
		TREASURE,
		TRAP,
		BATTLE_READY,
		ATTACK,
	}
	public ActionBattle actionBattle;//アクションバトルのオブジェクト
	public CHARA_ACTION action;
	/// <summary>
	/// Current frame index 0 to 3, shared by WALK and WALK2 and not reset by ChangeStatus, so a new
	/// walk continues from the index already reached.
	/// </summary>
	int walkFlg = 0;
	/// <summary>
	/// Seconds since the last frame change; ChangeStatus and ResetPosition set it back to 0.
	/// </summary>
	float actionTimer = 0;
	float attackTimer = 0;
	Sprite spriteVictory;
	Sprite spriteLoose;

	//直進
	readonly string[] MINICHARA_FILE_WALK = new string[]{"_b_03", "_b_04", "_b_05", "_b_06"};//直進画像
	Sprite[] spriteWalk;

	//走り
	Sprite spriteDash;

	//横移動アニメーション
	readonly string[] MINICHARA_FILE_WALK2 = new string[]{"_b_08", "_b_09", "_b_10", "_b_11", };//直進画像
	Sprite[] spriteWalk2;

	//宝箱
	const string MINICHARA_FILE_TREASURE = "_b_12";//方向
	Sprite spriteTreasure;

	//トラップ
	const string MINICHARA_FILE_TRAP = "_b_13";//方向
	Sprite spriteTrap;


	//立ち止まり
	readonly string[] MINICHARA_FILE_STOP = new string[]{"_b_04", "_b_09"};//横画像
	/// <summary>
	/// Reuses two walk frames, index 0 for STOP and index 1 for STOP2.
	/// </summary>
	Sprite[] spriteStop;

	//戦闘
	const string MINICHARA_FILE_READYSLASH = "_b_14";//方向
	Sprite spriteReadySlash;
	const string MINICHARA_FILE_SLASH = "_b_15";//方向
	Sprite spriteSlash;
	float walkChangeTime = 0.2f;
	float victoryTime = 0.5f;
	float sitTime = 0.5f;
	float trapTime = 1.5f;
	float attackTime = 0.7f;
	/// <summary>
	/// Local x values: index 0 is the waiting spot, index 1 the spot where a strike lands.
	/// </summary>
	float[] attackCharaPosiX = new float[]{ -100f, 0f };
	Vector2 startPosition = new Vector2(-103.2f, -44.2f);
	float tresureCharaPosition= 32.3f;

	/// <summary>
	/// InitSprite must run before SetSprite because spriteWalk is filled there. This also requires
	/// an object tagged GameData and an assigned chara.
	/// </summary>
	void Awake () {
		girlData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData> ().activeGirl;
		charaImg = chara.GetComponent<Image> ();
		InitSprite ();
		SetSprite (spriteWalk [0]);
		//フェードイン
		Hashtable hash = new Hashtable ();
		hash.Add ("from", 0f);
		hash.Add ("to", 1f);
		hash.Add ("time", 0.5f);
		hash.Add ("onupdate", "FadeInChara"); 
		iTween.ValueTo (this.gameObject, hash);
	}

	/// <summary>
	/// Resources.Load gives null for a missing file, so a missing frame leaves a null sprite in
	/// that field or slot.
	/// </summary>
	void InitSprite(){
		//ミニキャラ画像初期化
		//勝利
		spriteVictory = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_VICTORY);
		spriteLoose = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_LOOSE);

		//直進
		spriteWalk = new Sprite[4];
		for (int i = 0; i < MINICHARA_FILE_WALK.Length; i++) {
			spriteWalk [i] = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_WALK [i]);
		}

		spriteDash = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_DASH);

		//横移動アニメーション
		spriteWalk2 = new Sprite[4];
		for (int i = 0; i < MINICHARA_FILE_WALK2.Length; i++) {
			spriteWalk2 [i] = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_WALK2 [i]);
		}

		//宝箱
		spriteTreasure = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_TREASURE);

		//罠
		spriteTrap = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_TRAP);

		//戦闘
		spriteReadySlash = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_READYSLASH);
		spriteSlash = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_SLASH);

		//立ち止まり
		spriteStop = new Sprite[2];
		for (int i = 0; i < MINICHARA_FILE_STOP.Length; i++) {
			spriteStop [i] = Resources.Load<Sprite> (MINICHARA_DIR + this.girlData.step.ToString ("00") + MINICHARA_FILE_STOP [i]);
		}
	}

	void FadeInChara(float value){
		charaImg.color = new Color (1f, 1f, 1f, value);
	}

	/// <summary>
	/// Only WALK and WALK2 get their first frame at once; the other Update-driven states set their
	/// sprite on the next frame.
	/// </summary>
	public void ChangeStatus(CHARA_ACTION toAction){
		this.actionTimer = 0;
		this.action = toAction;
		if (this.action == CHARA_ACTION.WALK) {
			SetSprite (this.spriteWalk[0]);
		}
		if (this.action == CHARA_ACTION.WALK2) {
			SetSprite (this.spriteWalk2[0]);
		}
	}

	void Update () {
		switch (this.action) {
		case CHARA_ACTION.WALK:
			ActionWalk ();
			break;
		case CHARA_ACTION.STOP:
			ActionStop ();
			break;

		case CHARA_ACTION.WALK2:
			ActionWalk2 ();
			break;
		case CHARA_ACTION.STOP2:
			ActionStop2 ();
			break;

		case CHARA_ACTION.TREASURE:
			ActionTreasure ();
			break;
		case CHARA_ACTION.TRAP:
			ActionTrap ();
			break;
		}
	}

	/// <summary>
	/// Sets the same sprite on every frame while the state is TREASURE.
	/// </summary>
	void ActionTreasure(){
		SetSprite (this.spriteTreasure);
	}

	void ActionTrap(){
		SetSprite (this.spriteTrap);
	}

	void ActionBattleReady(){
		SetSprite (this.spriteReadySlash);
	}

	void ActionAttack(){
		this.actionTimer += Time.deltaTime;
	}

	void ActionStop(){
		this.actionTimer += Time.deltaTime;
		SetSprite (this.spriteStop [0]);
	}

	void ActionStop2(){
		this.actionTimer += Time.deltaTime;
		SetSprite (this.spriteStop [1]);
	}

	/// <summary>
	/// With walkChangeTime 0.2, the index goes 0, 1, 2, 3; at 4 it wraps to 0, so one full cycle
	/// takes about 0.8 seconds.
	/// </summary>
	void ActionWalk(){
		this.actionTimer += Time.deltaTime;
		if (this.actionTimer >= this.walkChangeTime) {
			this.actionTimer = 0;
			this.walkFlg++;
			if (this.walkFlg >= 4) {
				this.walkFlg = 0;
			}
			SetSprite (this.spriteWalk [this.walkFlg]);
		}
	}

	void ActionWalk2(){
		this.actionTimer += Time.deltaTime;
		if (this.actionTimer >= this.walkChangeTime) {
			this.actionTimer = 0;
			this.walkFlg++;
			if (this.walkFlg >= 4) {
				this.walkFlg = 0;
			}
			SetSprite (this.spriteWalk2 [this.walkFlg]);
		}
	}

	/// <summary>
	/// BATTLE_READY has no case in Update, so this sprite stays until another call replaces it.
	/// </summary>
	public void BattleReady(){
		this.action = CHARA_ACTION.BATTLE_READY;
		SetSprite (this.spriteReadySlash);
	}

	void SetSprite(Sprite sprite){
		this.charaImg.sprite = sprite;
		// SetNativeSize resizes the Image to each sprite's own size, since frames may differ in
		// size.
		this.charaImg.SetNativeSize ();
	}

	/// <summary>
	/// Does not change action, so a running walk state will replace this sprite at its next frame
	/// change.
	/// </summary>
	public void ResetPosition(){
		this.transform.localPosition = this.startPosition;
		SetSprite (this.spriteWalk2 [0]);
		this.actionTimer = 0;
	}

	/// <summary>
	/// Dashes to x 0 in 0.1 seconds. finishFlg chooses Finish, which also damages the enemy, or
	/// Attack as the callback. Either way the chain continues through AfterAttackMove back to x
	/// -100 and ReadyForNextAttack.
	/// </summary>
	public void AttackAnimation(bool finishFlg = false){
		SetSprite (this.spriteDash);
		Hashtable hash2 = new Hashtable ();
		hash2.Add ("x", this.attackCharaPosiX [1]);
		hash2.Add ("time", 0.1f);
		hash2.Add ("oncompletetarget", this.gameObject);
		if (finishFlg) {
			hash2.Add ("oncomplete", "Finish");
		} else {
			hash2.Add ("oncomplete", "Attack");
		}
		hash2.Add ("easetype", iTween.EaseType.linear);
		hash2.Add ("islocal", true);
		iTween.MoveTo (this.gameObject, hash2);
	}

	public void MoveStartPoint(){
		SetSprite (this.spriteWalk2 [1]);
		// Stopping first keeps an attack tween still running from fighting this move or firing its
		// callback.
		iTween.Stop(this.gameObject);
		Hashtable hash2 = new Hashtable ();
		hash2.Add ("x", this.attackCharaPosiX [0]);
		hash2.Add ("time", 0.5f);
		hash2.Add ("easetype", iTween.EaseType.linear);
		hash2.Add ("islocal", true);
		iTween.MoveTo (this.gameObject, hash2);
	}

	/// <summary>
	/// Walks linearly to x 32.3 over 2 seconds, then Unlock switches to the TREASURE state.
	/// </summary>
	public void MoveToUnlockTresure(){
		Hashtable hash = new Hashtable ();
		hash.Add ("x", this.tresureCharaPosition);
		hash.Add ("time", 2f);
		hash.Add ("islocal", true);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("oncompletetarget", this.gameObject);
		hash.Add ("oncomplete", "Unlock");
		iTween.MoveTo (this.gameObject, hash);
	}

	void Unlock(){
		this.ChangeStatus(CHARA_ACTION.TREASURE);
	}

	/// <summary>
	/// VICTORY has no case in Update, so the walk frames stop while MoveStartPoint returns the
	/// character over 0.5 seconds.
	/// </summary>
	public void Victory(){
		this.action = CHARA_ACTION.VICTORY;
		iTween.Stop(this.gameObject);
		this.MoveStartPoint ();
		StartCoroutine ("PauseVictory");
	}
	/// <summary>
	/// The 1-second wait lets the 0.5-second return finish. After that the child image moves 14
	/// units up and down every 0.2 seconds without end, until StopJump is called.
	/// </summary>
	IEnumerator PauseVictory(){
		yield return new WaitForSeconds (1f);
		SetSprite (this.spriteVictory);
		Hashtable hash = new Hashtable ();
		hash.Add ("time", 0.2f);
		hash.Add ("y", 14f);
		hash.Add ("islocal", true);
		hash.Add ("looptype", iTween.LoopType.pingPong);
		iTween.MoveTo (charaImg.gameObject, hash);
	}

	public void StopJump(){
		iTween.Stop (charaImg.gameObject);
		// Snaps the child's local y back to 0 and keeps x, because the stopped loop may leave it
		// mid-jump.
		charaImg.gameObject.transform.localPosition = new Vector2 (charaImg.gameObject.transform.localPosition.x, 0f);
	}

	public void Lose(){
		this.action = CHARA_ACTION.LOOSE;
		iTween.Stop(this.gameObject);
		this.MoveStartPoint ();
		StartCoroutine ("PauseLose");
	}
	IEnumerator PauseLose(){
		SetSprite (this.spriteLoose);
		yield return new WaitForSeconds (1f);
	}



	/// <summary>
	/// Returns to x -100 in 0.2 seconds, then shows the ready sprite.
	/// </summary>
	void AfterAttackMove(){
		Hashtable hash2 = new Hashtable ();
		hash2.Add ("x", this.attackCharaPosiX [0]);
		hash2.Add ("time", 0.2f);
		hash2.Add ("easetype", iTween.EaseType.linear);
		hash2.Add ("oncompletetarget", this.gameObject);
		hash2.Add ("oncomplete", "ReadyForNextAttack");
		hash2.Add ("islocal", true);
		iTween.MoveTo (this.gameObject, hash2);
	}

	void ReadyForNextAttack(){
		this.SetSprite (this.spriteReadySlash);
	}

	/// <summary>
	/// Needs actionBattle assigned; it receives the message to show the attack effect.
	/// </summary>
	void Attack(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);
		SetSprite (this.spriteSlash);
		this.actionBattle.SendMessage ("ViewAttackEffect");
		this.AfterAttackMove();
	}


	/// <summary>
	/// Same as Attack, but it also sends DamageEnemy, so only a strike started with finishFlg true
	/// deals damage.
	/// </summary>
	void Finish(){		
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.ADV_ATTACK, 0.7f);
		SetSprite (this.spriteSlash);
		this.actionBattle.SendMessage ("ViewAttackEffect");
		this.actionBattle.SendMessage ("DamageEnemy");
		this.AfterAttackMove();
	}
}
