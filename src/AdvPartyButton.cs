using UnityEngine;

public class AdvPartyButton : MonoBehaviour {

	//パーティを選択したらAdventureWindowでポップアップを出す
	public void SelectThisButton() {
		// The row's name is partyItem_ followed by its index; the grandparent is AdventureWindow.
		int selectNo = int.Parse(name.Replace("partyItem_", ""));
		gameObject.transform.parent.parent.SendMessage("SelectParty", selectNo);
	}
}
