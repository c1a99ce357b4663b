using UnityEngine;

/// <summary>
/// イベントの開始と結果表示(ui_front_placeのEventWindow)
/// </summary>
public class EventManager : MonoBehaviour {
	const int CHOICES_EVENT_LINE = 2;
	const int BATTLE_EVENT_LINE = 3;
	//誕生日の結果番号
	const int BIRTHDAY_RESULT_ITEM = 0;
	const int BIRTHDAY_RESULT_GOLD = 1;
	const int BIRTHDAY_RESULT_NONE = 2;

	public EventData eventData;
	//メッセージボックス(Typewriter)
	public GameObject messageBox;
	//イベントのウィンドウ(行番号順: 誕生日、ダンス、選択肢、武闘大会)
	public GameObject[] eventWindow;

	GameData gameData;
	LocalizeData localize;
	EventData.Param eventParam;
	//結果を表示中(最後のタップでイベント終了)
	bool resultFlg;

	void Awake()
	{
		GameObject game = GameObject.FindGameObjectWithTag("GameData");
		gameData = game.GetComponent<GameData>();
		localize = game.GetComponent<LocalizeData>();
	}

	public void StartEvent(int row)
	{
		eventParam = eventData.sheets[localize.localType].list[row];
		resultFlg = false;
		GameObject tempObj = (GameObject)Instantiate(eventWindow[row]);
		// EventWindowの隣に置く(大会中はEventWindowを隠すため)
		tempObj.transform.SetParent(transform.parent);
		if (row == BATTLE_EVENT_LINE) {
			// 大会のメッセージは大会のウィンドウが出す。EventBattleManagerが結果の時に戻す
			gameObject.SetActive(false);
			return;
		}
		if (row == CHOICES_EVENT_LINE) {
			tempObj.GetComponent<EventChoices>().SetChoicesData(eventParam);
		}
		ShowMessage(eventParam.message);
	}

	/// <summary>
	/// Shows the current row's result text of that number ('/' separates results, ',' pages).
	/// </summary>
	public void ChoiseResult(int no)
	{
		ShowResult(GetResult(no));
	}

	//誕生日: プレゼントを渡した
	public void BirthDayEndProcess(SaveData.MyItemData item)
	{
		ShowResult(GetResult(BIRTHDAY_RESULT_ITEM).Replace("[item]", item.itemDetail.item_name));
	}

	//誕生日: お小遣いを渡した(0はプレゼントなし)
	public void BirthDayEndProcessGold(int gold)
	{
		if (gold == 0) {
			ShowResult(GetResult(BIRTHDAY_RESULT_NONE));
		} else {
			ShowResult(GetResult(BIRTHDAY_RESULT_GOLD).Replace("[gold]", gold.ToString()));
		}
	}

	//今のイベントの結果テキスト
	string GetResult(int no)
	{
		return eventParam.result.Split('/')[no];
	}

	void ShowResult(string msg)
	{
		resultFlg = true;
		ShowMessage(msg);
	}

	void ShowMessage(string msg)
	{
		messageBox.SetActive(true);
		Typewriter typewriter = messageBox.GetComponent<Typewriter>();
		typewriter.initMessage(msg.Replace("[娘]", gameData.activeGirl.name).Split(','));
		typewriter.StartMessage();
	}

	/// <summary>
	/// The message's last tap. The event's own message stays on its last page while the event's
	/// window is open; the result's last tap ends the event.
	/// </summary>
	public void EndMessage()
	{
		if (resultFlg) {
			resultFlg = false;
			messageBox.SetActive(false);
		}
	}
}
