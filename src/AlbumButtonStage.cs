/*
 * Takes the number after "btnStage_" in this object's name, so the name must end in digits, and
 * sends it to its grandparent's SelectStageButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumButtonStage : MonoBehaviour {

    //ステージを選択してxボタン押したらStageInfoでボタン押します。
    public void SelectThisButton() {
        int selectNo = int.Parse(name.Replace("btnStage_", ""));
        gameObject.transform.parent.parent.SendMessage("SelectStageButton", selectNo);
    }
}
