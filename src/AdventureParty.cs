/*
 * Builds the parties offered for adventures. Each of Constant.MAX_PARTY entries gets a random name
 * row from the first sheet of advPartyData, plus a random objective and recruit type. The new list
 * replaces GameData's list and everything is saved at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 冒険に誘ってくれるパーティを作る(GameManagerオブジェクト)
/// </summary>
public class AdventureParty : MonoBehaviour {
	public AdvPartyData advPartyData;

	// GameDataのパーティ一覧と同じもの
	public SaveAdvPartyData saveAdvPartyData {
		// Looks up GameData by tag on every read, so it returns whatever party list GameData holds
		// at that moment.
		get { return GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ().saveAdvPartyData; }
	}

	//パーティをMAX_PARTY組作って保存
	public void MakeAdventureParty () {
		GameData gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		ArrayList partys = new ArrayList ();
		for (int i = 0; i < Constant.MAX_PARTY; i++) {
			SaveAdvPartyData.PartyData pd = new SaveAdvPartyData.PartyData ();
			// Sheet 0 needs at least one row, because Random.Range(0, 0) returns 0 and indexing an
			// empty list throws.
			pd.partyDetail = advPartyData.sheets [0].list [Random.Range (0, advPartyData.sheets [0].list.Count)];
			// The integer Random.Range excludes its upper bound, so COUNT itself is never picked;
			// for example, COUNT 3 gives 0, 1 or 2.
			pd.objective = (Constant.ADV_OBJECTIVE_TYPE)Random.Range (0, (int)Constant.ADV_OBJECTIVE_TYPE.COUNT);
			pd.recruit = (Constant.ADV_RECRUIT_TYPE)Random.Range (0, (int)Constant.ADV_RECRUIT_TYPE.COUNT);
			partys.Add (pd);
		}
		gameData.saveAdvPartyData.partys = partys;
		gameData.SaveAllData ();
	}
}
