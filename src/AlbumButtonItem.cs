/*
 * Takes the number after "btnItem_" in this object's name and sends it to its grandparent's
 * SelectItemButton.
 */
using UnityEngine;

public class AlbumButtonItem : MonoBehaviour {

    public void SelectThisButton() {
        int selectNo = int.Parse(name.Replace("btnItem_", ""));
        gameObject.transform.parent.parent.SendMessage("SelectItemButton", selectNo);
    }
}
