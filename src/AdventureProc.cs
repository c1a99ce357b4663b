/*
 * Runs one adventure screen as a chain of callbacks. Awake seeds the result data from the girl's
 * step and the chosen party, and Start shows the opening text, which then calls NextStep. Each
 * NextStep deals a shuffled weighted set of cards. A picked card goes through SelectedCard and
 * ActionStepStart to ActionFirst: enemies and bosses start a battle that reports back through
 * BattleWin or BattleLose, a chest deals a second set that leads to OpenTreasure, and an empty
 * card goes straight on. After ROUND_COUNT rounds the result window opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 冒険の進行(AdventureProcWindow): 3回カードを選び、敵なら戦闘、宝箱なら2回目のカード、最後に結果
/// </summary>
public class AdventureProc : MonoBehaviour {

	/// <summary>
	/// NextStep increments round before dealing, so rounds 1 to 3 are played and the fourth
	/// NextStep call shows the result.
	/// </summary>
	const int ROUND_COUNT = 3;				// 選ぶ回数(結果の戦利品枠と同じ)
	const float ACTION_WAIT = 1f;			// カードを開いてから行動までの時間
	const float NEXT_STEP_WAIT = 2.5f;		// 行動の結果を見せる時間
	const float TREASURE_WALK_TIME = 2f;	// 宝箱まで歩く時間(AdventureChara.MoveToUnlockTresure)
	const float CARD_START_X = -225f;		// カードの並び 6枚×2段
	const float CARD_SPACE_X = 90f;
	const float CARD_START_Y = -110f;
	const float CARD_SPACE_Y = -140f;

	/// <summary>
	/// START lasts until the opening text ends, SELECT while a card can be picked, ACTION after a
	/// pick, and RESULT once the result window exists.
	/// </summary>
	public enum ADV_PROC_STATUS { START, SELECT, ACTION, RESULT }
	public ADV_PROC_STATUS proc_status;

	public GameObject actionChara;		// 娘(AdventureChara)
	public GameObject actionObject;		// 今の行動の敵・宝箱(ActionObject)
	/// <summary>
	/// This class only reads these; ActionFirst switches on activeType_First and OpenTreasure on
	/// activeType_Second_2.
	/// </summary>
	public Constant.ADV_CARDSET_1_TYPE activeType_First;
	public Constant.ADV_CARDSET_2_1_TYPE activeType_Second_1;
	public Constant.ADV_CARDSET_2_2_TYPE activeType_Second_2;
	/// <summary>
	/// The flipped card; ActionFirst or OpenTreasure destroys it once its action begins.
	/// </summary>
	public GameObject selectedCard;

	public GameObject cardPlace;		// 配ったカードの置き場
	public Text message;				// 行動のメッセージ
	public ActionBattle actionBattle;
	public GameObject advCardPref;
	public GameObject advStartTextPref;
	public GameObject selectCardMsgPref;
	public GameObject enemyPref;
	public GameObject bossPref;
	public GameObject chestPref;
	public GameObject trapEffectPref;
	public GameObject coinEffectPref;
	public GameObject resultWindowPref;

	AdventureResultData resultData;
	AdventureChara chara;
	/// <summary>
	/// Counts rounds dealt so far, starting from 0.
	/// </summary>
	int round;

	/// <summary>
	/// Needs the tagged GameData object and the main adventure window with an AdventureManager
	/// already in the scene, because the active party's objective and recruit type come from there.
	/// </summary>
	void Awake () {
		name = Constant.GO_ADV_PROC_WINDOW;
		//娘のステップと選んだパーティで結果を初期化
		GameData gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		SaveAdvPartyData.PartyData party = GameObject.Find (Constant.GO_MAIN_ADVENTURE_WINDOW).GetComponent<AdventureManager> ().activeParty;
		resultData = GetComponent<AdventureResultData> ();
		resultData.SetupAdvResultData (gameData.activeGirl.step, (int)party.objective, party.GetRecruit ());
		chara = actionChara.GetComponent<AdventureChara> ();
	}

	void Start () {
		proc_status = ADV_PROC_STATUS.START;
		chara.ResetPosition ();
		chara.ChangeStatus (AdventureChara.CHARA_ACTION.WALK);
		//開始テキスト(終わるとNextStep)
		GameObject startText = Instantiate (advStartTextPref);
		startText.transform.SetParent (transform);
		startText.transform.localScale = Vector2.one;
	}

	//次のカード選択へ。3回終わったら結果
	public void NextStep () {
		// Removes the previous round's enemy, boss or chest; on the first call nothing has been
		// created yet.
		if (actionObject != null) {
			Destroy (actionObject);
		}
		message.gameObject.SetActive (false);
		chara.StopJump ();
		chara.ResetPosition ();
		// Checked before incrementing: with round at 3 this shows the result instead of dealing a
		// fourth set.
		if (round >= ROUND_COUNT) {
			proc_status = ADV_PROC_STATUS.RESULT;
			chara.ChangeStatus (AdventureChara.CHARA_ACTION.STOP);
			Instantiate (resultWindowPref);
			return;
		}
		round++;
		chara.ChangeStatus (AdventureChara.CHARA_ACTION.WALK);

		// Twelve cards, as many of each type as its weight, dealt in random order.
		ArrayList pool = new ArrayList ();
		// The weights must add up to at least ADV_CARDSET_COUNT, because DrawPool removes every
		// entry it returns and indexing an empty pool throws.
		AddPool (pool, Constant.ADV_CARDSET_1_TYPE.ENEMY, Constant.ADV_CARDSET_1_ENEMY_BASE);
		AddPool (pool, Constant.ADV_CARDSET_1_TYPE.BOSS, Constant.ADV_CARDSET_1_BOSS_BASE);
		AddPool (pool, Constant.ADV_CARDSET_1_TYPE.TREASURE, Constant.ADV_CARDSET_1_TREASURE_BASE);
		AddPool (pool, Constant.ADV_CARDSET_1_TYPE.NONE, Constant.ADV_CARDSET_1_NONE_BASE);
		for (int i = 0; i < Constant.ADV_CARDSET_COUNT; i++) {
			MakeCard (i).SetFirstCard ((Constant.ADV_CARDSET_1_TYPE)DrawPool (pool));
		}
		ShowSelectMsg ();
	}

	//宝箱の前で2回目のカードを配る
	void DealTreasureCards () {
		ArrayList pool = new ArrayList ();
		AddPool (pool, Constant.ADV_CARDSET_2_2_TYPE.ITEM, Constant.ADV_CARDSET_2_2_ITEM_BASE);
		AddPool (pool, Constant.ADV_CARDSET_2_2_TYPE.MONEY, Constant.ADV_CARDSET_2_2_MONEY_BASE);
		AddPool (pool, Constant.ADV_CARDSET_2_2_TYPE.TRAP, Constant.ADV_CARDSET_2_2_TRAP_BASE);
		for (int i = 0; i < Constant.ADV_CARDSET_COUNT; i++) {
			MakeCard (i).SetTresureCard ((Constant.ADV_CARDSET_2_2_TYPE)DrawPool (pool));
		}
		ShowSelectMsg ();
	}

	/// <summary>
	/// Stores the enum value boxed as object, so the value DrawPool returns must be cast back to
	/// the same enum type.
	/// </summary>
	void AddPool (ArrayList pool, object type, int count) {
		for (int i = 0; i < count; i++) {
			pool.Add (type);
		}
	}

	/// <summary>
	/// Draws without replacement; for example, from [ENEMY, ENEMY, BOSS] an index of 2 returns BOSS
	/// and leaves two ENEMY entries.
	/// </summary>
	object DrawPool (ArrayList pool) {
		int i = Random.Range (0, pool.Count);
		object type = pool [i];
		pool.RemoveAt (i);
		return type;
	}

	AdvCard MakeCard (int no) {
		GameObject obj = Instantiate (advCardPref);
		obj.name = "card_" + no;
		obj.transform.SetParent (cardPlace.transform);
		// SetParent keeps the world transform by default, so the local scale is reset to one after
		// reparenting.
		obj.transform.localScale = Vector2.one;
		// Six cards per row: card 7 goes to column 1, row 1, which is x = -225 + 90 = -135 and y =
		// -110 - 140 = -250.
		obj.transform.localPosition = new Vector2 (CARD_START_X + CARD_SPACE_X * (no % 6), CARD_START_Y + CARD_SPACE_Y * (no / 6));
		AdvCard card = obj.GetComponent<AdvCard> ();
		card.SetCardNo (no);
		card.FadeInCard ();
		return card;
	}

	void ShowSelectMsg () {
		Instantiate (selectCardMsgPref);
		// Cards can be picked only while the status is SELECT, which this sets after each deal.
		proc_status = ADV_PROC_STATUS.SELECT;
	}

	//カードが選ばれた(AdvCard.SelectCard)。ほかのカードはもう選べない
	public void SelectedCard () {
		proc_status = ADV_PROC_STATUS.ACTION;
	}

	public void DeleteSelectMsg () {
		// Removes the first object named SelectCardMsg found in the scene.
		Destroy (GameObject.Find ("SelectCardMsg"));
	}

	//選んだカードが移動し終わった(AdvCard.ActionCard): ほかを消してめくる
	public void ActionStepStart () {
		// The picked card has moved to SelectCardSet; what is left in cardPlace fades out.
		foreach (Transform t in cardPlace.transform) {
			t.GetComponent<AdvCard> ().FadeOutCard ();
		}
		AdvCard card = selectedCard.GetComponent<AdvCard> ();
		card.ReverseAnimation ();
		card.ReverseEffect ();
		// The card type decides the handler, and either one runs ACTION_WAIT seconds later so the
		// flip is seen first.
		if (card.cardType == Constant.ADV_CARD_TYPE.SECOND_TREASURE) {
			Invoke ("OpenTreasure", ACTION_WAIT);
		} else {
			Invoke ("ActionFirst", ACTION_WAIT);
		}
	}

	void ActionFirst () {
		Destroy (selectedCard);
		switch (activeType_First) {
		case Constant.ADV_CARDSET_1_TYPE.ENEMY:
			ShowMessage (Constant.ADV_ACT_START_MESSAGE_ENEMY);
			actionObject = Instantiate (enemyPref);
			Invoke ("StartBattle", ACTION_WAIT);
			break;
		case Constant.ADV_CARDSET_1_TYPE.BOSS:
			ShowMessage (Constant.ADV_ACT_START_MESSAGE_BOSS);
			actionObject = Instantiate (bossPref);
			Invoke ("StartBattle", ACTION_WAIT);
			break;
		case Constant.ADV_CARDSET_1_TYPE.TREASURE:
			ShowMessage (Constant.ADV_ACT_START_MESSAGE_TREASURE);
			actionObject = Instantiate (chestPref);
			// Switches to the second walk animation while the character moves to the chest; the
			// treasure cards are dealt only after TREASURE_WALK_TIME.
			chara.ChangeStatus (AdventureChara.CHARA_ACTION.WALK2);
			chara.MoveToUnlockTresure ();
			Invoke ("DealTreasureCards", TREASURE_WALK_TIME);
			break;
		default:
			ShowMessage (Constant.ADV_ACT_START_MESSAGE_NONE);
			// No action object is created for an empty card, so the next NextStep has nothing to
			// destroy.
			Invoke ("NextStep", NEXT_STEP_WAIT);
			break;
		}
	}

	void ShowMessage (string msg) {
		message.text = msg;
		message.gameObject.SetActive (true);
	}

	void StartBattle () {
		// Passes true only for a boss card, so ActionBattle can tell the two fights apart.
		actionBattle.ActionBattleEnemy (activeType_First == Constant.ADV_CARDSET_1_TYPE.BOSS);
	}

	//戦闘に勝った(ActionBattle.DamageEnemy)
	public void BattleWin () {
		// A boss win and an ordinary win are recorded separately; actionObject stays until the
		// next NextStep destroys it.
		if (activeType_First == Constant.ADV_CARDSET_1_TYPE.BOSS) {
			resultData.BattleBossWin ();
		} else {
			resultData.BattleWin ();
		}
		chara.Victory ();
		actionObject.GetComponent<ActionObject> ().Lose ();
		actionBattle.BattleEnd ();
		Invoke ("NextStep", NEXT_STEP_WAIT);
	}

	//戦闘に負けた(ActionBattle.DamagePlayer)
	public void BattleLose () {
		resultData.BattleLose ();
		chara.Lose ();
		actionObject.GetComponent<ActionObject> ().Win ();
		actionBattle.BattleEnd ();
		Invoke ("NextStep", NEXT_STEP_WAIT);
	}

	//宝箱を開ける: アイテム、お金、罠
	void OpenTreasure () {
		Destroy (selectedCard);
		actionObject.GetComponent<ActionObject> ().OpenChest ();
		switch (activeType_Second_2) {
		case Constant.ADV_CARDSET_2_2_TYPE.ITEM:
			resultData.TreasureItem ();
			break;
		case Constant.ADV_CARDSET_2_2_TYPE.MONEY:
			resultData.TreasureMoney ();
			// The effect is parented under this window.
			Instantiate (coinEffectPref).transform.SetParent (transform);
			break;
		case Constant.ADV_CARDSET_2_2_TYPE.TRAP:
			resultData.TreasureTrap ();
			Instantiate (trapEffectPref).transform.SetParent (transform);
			chara.ChangeStatus (AdventureChara.CHARA_ACTION.TRAP);
			break;
		}
		Invoke ("NextStep", NEXT_STEP_WAIT);
	}
}
