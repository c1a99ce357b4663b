/*
 * Runs a two-round battle event, a semi-final and, if that is won, a final, each against an
 * opponent drawn at random. Start loads the semi-final's message row, spawns an opponent and
 * starts the typed message. NextProcess moves the walk-in forward one step per call, and
 * StartProcess begins the match. StartMatch compares the girl's summed stats with a threshold
 * chosen by age. Timed Invoke calls then play the win or loss and hand a result code to
 * EventManager, or after a semi-final win they set up the final through FinalProcess.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;

public class EventBattleManager : MonoBehaviour {
	/// <summary>
	/// Row indices into the localized event sheet for the semi-final and the final messages.
	/// </summary>
	const int BATTLE_EVENT_SEMI_FINAL_LINE = 3;
	const int BATTLE_EVENT_FINAL_LINE = 4;
	public GameObject messageBox;
	public GameObject opponent;
	
	public EventData eventData;
	public AdvPartyData opponentData;
	public GameObject maskObj;
	public GameObject winEffect;
	public GameObject loseEffect;

	GameObject game;
	GameObject eventWindow;
	GameData gameData;
	LocalizeData localize;
	EventManager eventManager;
	EventController eventController;
	EventData.Param battleParam;
	/// <summary>
	/// False during the semi-final. FinalProcess sets it, and from then on StartMatch and both
	/// result steps take the final's branch.
	/// </summary>
	bool finalFlg;

	/// <summary>
	/// Counts NextProcess calls and is never reset, so the final carries on from 2, where the
	/// semi-final stopped.
	/// </summary>
	int stepCount;

	string opponentName;

	/// <summary>
	/// Required totals by age, where the index is the age minus 12. In the semi-final, age 12 needs
	/// 70 and age 21 needs 700; the final asks 120 to 1200.
	/// </summary>
	int[] semiFinalAbility = new int[]{70, 140, 210, 280, 350, 420, 490, 560, 630, 700};
	int[] finalAbility = new int[]{120, 240, 360, 480, 600, 720, 840, 960, 1080, 1200};

	/// <summary>
	/// Holds the mini-character numbers 0 to 3. Each CreateOpponent draws one and removes it, so
	/// the final's opponent never reuses the semi-final's number.
	/// </summary>
	ArrayList oppoNo = new ArrayList();

	void Awake()			
	{
		name = "EventBattleWindow";
		game = GameObject.FindGameObjectWithTag("GameData");
		gameData = game.GetComponent<GameData>();
		localize = gameData.GetComponent<LocalizeData>();
		eventController = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<EventController> ();
		eventWindow = GameObject.Find("ui_front_place").transform.Find("EventWindow").gameObject;
		eventManager = eventWindow.GetComponent<EventManager>();
	}

	void Start () {
		//パラメータセット
		battleParam = eventData.sheets[localize.localType].list[BATTLE_EVENT_SEMI_FINAL_LINE];
		// Random.Range on ints leaves out the upper bound, so the semi-final draws names 0 to 4
		// and FinalProcess draws names 5 to 9.
		opponentName = Constant.OPPONENT_NAME[Random.Range(0, 5)];
		for (int i = 0; i < 4; i++){
			oppoNo.Add(i);
		}

		CreateOpponent();
		StartMessage();
	}

	void CreateOpponent()
	{
		// The new object is named "opponent", and every later GameObject.Find call relies on that
		// name.
		GameObject tempObj = (GameObject)Instantiate (opponent);
		tempObj.name = "opponent";
		tempObj.transform.SetParent(GameObject.Find ("actionObjDaiza").transform);
		tempObj.transform.localPosition = new Vector2(300f, -30f);
		tempObj.transform.localScale = Vector2.one;
		tempObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
		//ミニキャラの番号をランダムに選ぶ
		int pick = Random.Range(0, oppoNo.Count);
		tempObj.SendMessage ("SetMiniChara", oppoNo[pick].ToString ());
		oppoNo.RemoveAt(pick);
	}

	public void StartMessage()
	{
		// The message column holds comma-separated pages, and each one becomes a Typewriter page
		// after its placeholders are replaced.
		string[] text = battleParam.message.Split(',');
		//テキスト変換
		text = ChangeName(text);
		//文章表示開始
		messageBox.GetComponent<Typewriter> ().initMessage (text);
		messageBox.GetComponent<Typewriter> ().StartMessage ();
	}

	/// <summary>
	/// In every page, replaces [娘] with the active girl's name, then replaces [敵] with the current
	/// opponentName.
	/// </summary>
	string[] ChangeName(string[] text) {
		//中継点置き場
		string[] replaceText = new string[text.Length];
		//変換後のを入れる所
		string[] replaceText2 = new string[text.Length];
		
		for (int i = 0; i < text.Length; i++) {
			replaceText[i] = text[i].Replace("[娘]", gameData.activeGirl.name);
		}
		for (int i = 0; i < text.Length; i++) {
			replaceText2[i] = replaceText[i].Replace("[敵]", opponentName);
		}
		return replaceText2;
	}
	/// <summary>
	/// Each call advances one step: steps 0 and 1 on the semi-final's page turns, then on the final's
	/// step 2 (no case) and step 3, where the final's opponent walks in.
	/// </summary>
	public void NextProcess()
	{
		switch (stepCount) {
		// 娘が走る
		case 0:
			maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction> ().WalkChara ();
			maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction> ().MoveStartPosition ();
			break;
		// 相手が走る
		case 1:
			GameObject.Find ("opponent").GetComponent <EventOpponentAction>().WalkChara();
			GameObject.Find ("opponent").GetComponent <EventOpponentAction>().MoveStartPosition();

			messageBox.GetComponent<Typewriter> ().InitEventBattleFlg ();
			break;
		// 相手Loseアクション
		case 3:
			GameObject.Find ("opponent").GetComponent <EventOpponentAction>().ChangeStat (EventOpponentAction.STAT.WALK);
			
			GameObject.Find ("opponent").GetComponent <EventOpponentAction>().MoveStartPosition();
			messageBox.GetComponent<Typewriter> ().InitEventBattleFlg ();
			break;
		}
		stepCount++;
	}

	public void StartProcess()
	{
		// Hides the message box, then waits 2 seconds before the attack poses and the scoring.
		messageBox.SetActive(false);
		Invoke("StartMatch", 2f);
	}
	void StartMatch()
	{
		maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction>().ChangeStat (EventAction.STAT.ATTACK);
		GameObject.Find ("opponent").GetComponent <EventOpponentAction>().ChangeStat (EventOpponentAction.STAT.ATTACK);
		// Adds the base strength, intelligence and dextality to their item bonuses; e.g. 60+50+40
		// plus 20+20+20 gives 210.
		int girlTotalAbility = 	gameData.activeGirl.strength + 		gameData.activeGirl.intelligence + gameData.activeGirl.dextality
							 + gameData.activeGirl.itemStr + 		gameData.activeGirl.itemInt + gameData.activeGirl.itemDex;

		if (finalFlg) {
			FinalResult(girlTotalAbility);
		} else {
			SemiFinalResult(girlTotalAbility);
		}
	}

	/// <summary>
	/// Picks the threshold by eventController.girlAge. For example, age 14 uses semiFinalAbility[2]
	/// = 210, so a total of 210 wins and 209 loses. An age outside 12 to 21 matches no case and
	/// schedules no outcome.
	/// </summary>
	public void SemiFinalResult(int girlTotalAbility)
	{
		switch (eventController.girlAge) {
		case 12:
			BattleResult(girlTotalAbility, semiFinalAbility[0]);
			break;
		case 13:
			BattleResult(girlTotalAbility, semiFinalAbility[1]);
			break;
		case 14:
			BattleResult(girlTotalAbility, semiFinalAbility[2]);
			break;
		case 15:
			BattleResult(girlTotalAbility, semiFinalAbility[3]);
			break;
		case 16:
			BattleResult(girlTotalAbility, semiFinalAbility[4]);
			break;
		case 17:
			BattleResult(girlTotalAbility, semiFinalAbility[5]);
			break;
		case 18:
			BattleResult(girlTotalAbility, semiFinalAbility[6]);
			break;
		case 19:
			BattleResult(girlTotalAbility, semiFinalAbility[7]);
			break;
		case 20:
			BattleResult(girlTotalAbility, semiFinalAbility[8]);
			break;
		case 21:
			BattleResult(girlTotalAbility, semiFinalAbility[9]);
			break;
		}
		
	}
	/// <summary>
	/// Uses the same age mapping against finalAbility; age 14 needs 360 here.
	/// </summary>
	public void FinalResult(int girlTotalAbility)
	{
		switch (eventController.girlAge) {
		case 12:
			BattleResult(girlTotalAbility, finalAbility[0]);
			break;
		case 13:
			BattleResult(girlTotalAbility, finalAbility[1]);
			break;
		case 14:
			BattleResult(girlTotalAbility, finalAbility[2]);
			break;
		case 15:
			BattleResult(girlTotalAbility, finalAbility[3]);
			break;
		case 16:
			BattleResult(girlTotalAbility, finalAbility[4]);
			break;
		case 17:
			BattleResult(girlTotalAbility, finalAbility[5]);
			break;
		case 18:
			BattleResult(girlTotalAbility, finalAbility[6]);
			break;
		case 19:
			BattleResult(girlTotalAbility, finalAbility[7]);
			break;
		case 20:
			BattleResult(girlTotalAbility, finalAbility[8]);
			break;
		case 21:
			BattleResult(girlTotalAbility, finalAbility[9]);
			break;
		}

	}

	
	/// <summary>
	/// A tie counts as a win for the girl. The outcome plays 4 seconds later, while the attack
	/// poses set in StartMatch are showing.
	/// </summary>
	public void BattleResult(int girlAbility, int necessaryAbility)
	{
		if (girlAbility >= necessaryAbility) {
			Invoke("Victory", 4f);
		} else {
			Invoke("Lose", 4f);
		}
	}

	void Victory()
	{
		maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction>().Victory();
		GameObject.Find ("opponent").GetComponent <EventOpponentAction>().Lose();
		Instantiate (winEffect);

		// Waits 2 more seconds before the result step.
		Invoke("VictoryResultProcess", 2f);
	}
	void Lose()
	{
		maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction>().Lose();
		GameObject.Find ("opponent").GetComponent <EventOpponentAction>().Victory();
		Instantiate (loseEffect);
		Invoke("LoseResultProcess", 2f);
	}

	void LoseResultProcess()
	{
		// Both branches show EventWindow again, destroy this window and report a code: 1 for a
		// lost final, 2 for a lost semi-final. Destroy takes effect only at the end of the frame,
		// so the ChoiseResult call after it still runs.
		if (finalFlg) {
			//結果へ
			eventWindow.SetActive(true);
			Destroy(gameObject);
			//イベント結果　負け
			eventManager.ChoiseResult(1);
		} else {
			//結果へ
			eventWindow.SetActive(true);
			Destroy(gameObject);
			//イベント結果　準決勝 負け
			eventManager.ChoiseResult(2);
		}
	}

	void VictoryResultProcess()
	{
		
		// A won final reports 0. A won semi-final removes the beaten opponent and, 2 seconds
		// later, sets up the final instead of returning.
		if (finalFlg) {
			//結果へ
			eventWindow.SetActive(true);
			Destroy(gameObject);
			//イベント結果　決勝 勝ち
			eventManager.ChoiseResult(0);
		} else {
			// Destroyed here, before FinalProcess spawns the next object named opponent, so the
			// later Find calls reach the new one.
			Destroy (GameObject.Find("opponent"));
			Invoke ("FinalProcess", 2f);
		}

	}
	void FinalProcess()
	{
	
		//Idle状態になる
		maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction>().StopJump();
		maskObj.transform.Find("actionChara").gameObject.GetComponent<EventAction>().StopChara();
		messageBox.SetActive(true);

		//決勝戦進出
		finalFlg = true;
		// Switches to the final's message row, then spawns a new opponent and restarts the
		// message. NextProcess then resumes at step 2.
		battleParam = eventData.sheets[localize.localType].list[BATTLE_EVENT_FINAL_LINE];
		opponentName = Constant.OPPONENT_NAME[Random.Range(5, 10)];
		CreateOpponent();
		StartMessage();
	}
}
