using UnityEngine;

// PENDING (issue 9): placeholder so the build compiles; replaced by the real class.
public class EventManager : MonoBehaviour {
	public void StartEvent (int row) { throw new System.NotImplementedException (); }
	public void ChoiseResult (int no) { throw new System.NotImplementedException (); }
	public void BirthDayEndProcess (SaveData.MyItemData item) { throw new System.NotImplementedException (); }
	public void BirthDayEndProcessGold (int gold) { throw new System.NotImplementedException (); }
}
