/*
 * Waits 1.5 seconds after starting, then moves the adventure process to its next step.
 */
using UnityEngine;

public class AdvStartText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("DestroyEffectText", 1.5f);
	}
	
	public void DestroyEffectText(){
		GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureProc>().NextStep();
	}
}
