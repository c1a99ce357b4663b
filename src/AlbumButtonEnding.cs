/*
 * Takes the number after "btnEnding_" in this object's name and sends it to its grandparent's
 * SelectEndingButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumButtonEnding : MonoBehaviour {

    public void SelectThisButton() {
        int selectNo = int.Parse(name.Replace("btnEnding_", ""));
        gameObject.transform.parent.parent.SendMessage("SelectEndingButton",selectNo);
    }
}
