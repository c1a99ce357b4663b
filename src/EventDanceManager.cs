/*
 * Runs the dance event. Start walks the character in, and StartDance and EndDance are triggered
 * from outside. EndDance compares base plus item appeal with 70 × (age − 11), reports success (0)
 * or failure (1) to EventWindow's EventManager, and closes this window.
 */
using UnityEngine;

/// <summary>
/// ダンス大会(EventDanceWindow): 娘が入場して踊り、魅力で結果が決まる
/// </summary>
public class EventDanceManager : MonoBehaviour {
	//準決勝と同じ基準: 70 × (年齢 - 11)
	const int DANCE_ABILITY = 70;
	const int RESULT_SUCCESS = 0;
	const int RESULT_FAILURE = 1;

	public EventDanceAction danceChara;

	GameData gameData;
	EventController eventController;

	void Awake()
	{
		name = "EventDanceWindow";
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		eventController = GameObject.FindGameObjectWithTag("GameManager").GetComponent<EventController>();
	}

	void Start()
	{
		//娘の入場
		danceChara.MoveStartPosition();
	}

	public void StartDance()
	{
		danceChara.Dance();
	}

	public void EndDance()
	{
		int girlApeal = gameData.activeGirl.appeal + gameData.activeGirl.itemApeal;
		int result = RESULT_FAILURE;
		// At age 14 the bar is 70 × 3 = 210, so an appeal of 150 with 60 from items succeeds
		// exactly at the limit.
		if (girlApeal >= DANCE_ABILITY * (eventController.girlAge - 11)) {
			result = RESULT_SUCCESS;
		}
		GameObject.Find("EventWindow").GetComponent<EventManager>().ChoiseResult(result);
		Destroy(gameObject);
	}
}
