using UnityEngine;

/// <summary>
/// イベントの判定用(GameManagerオブジェクト)
/// </summary>
public class EventController : MonoBehaviour {
	//娘の年齢: 1年目は12歳
	public int girlAge {
		get { return 11 + GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ().year; }
	}
}
