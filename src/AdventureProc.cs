using UnityEngine;

// PENDING (issue 6): placeholder so the build compiles; replaced by the real class.
public class AdventureProc : MonoBehaviour {
	public enum ADV_PROC_STATUS { SELECT, ACTION }
	public ADV_PROC_STATUS proc_status;
	public GameObject actionChara;
	public GameObject actionObject;
	public Constant.ADV_CARDSET_1_TYPE activeType_First;
	public Constant.ADV_CARDSET_2_1_TYPE activeType_Second_1;
	public Constant.ADV_CARDSET_2_2_TYPE activeType_Sedond_2;
	public GameObject selectedCard;
	public void NextStep () { throw new System.NotImplementedException (); }
	public void SelectedCard () { throw new System.NotImplementedException (); }
	public void DeleteSelectMsg () { throw new System.NotImplementedException (); }
	public void ActionStepStart () { throw new System.NotImplementedException (); }
	public void BattleWin () { throw new System.NotImplementedException (); }
	public void BattleLose () { throw new System.NotImplementedException (); }
}
