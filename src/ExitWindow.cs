/*
 * A quit-confirmation popup: on Start it renames itself and attaches under ui_popup_place, then Ok
 * quits the application and No destroys the popup.
 */
using UnityEngine;

public class ExitWindow:MonoBehaviour{
	
			// Use this for initialization
			void Start () {
				name = "ExitWindow";
		
				transform.SetParent(GameObject.Find ("ui_popup_place").transform);
				transform.localScale = Vector2.one;
				transform.localPosition = Vector2.zero;
	}

	public void SelectOk(){
				Application.Quit ();
	}
	public void SelectNo(){
				Destroy (gameObject);
	}

}
