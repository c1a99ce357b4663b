/*
 * A gold-amount row: SetGold stores the amount, and selecting the row passes it to PresentGold on
 * BirthEvent's EventBirthManager.
 */
using UnityEngine;

/// <summary>
/// 誕生日プレゼントのお小遣いの行(0はプレゼントしない)
/// </summary>
public class PresentGoldSet : MonoBehaviour {
	int gold;

	public void SetGold(int setGold) {
		gold = setGold;
	}

	public void SelectGold() {
		GameObject.Find("BirthEvent").GetComponent<EventBirthManager>().PresentGold(gold);
	}
}
