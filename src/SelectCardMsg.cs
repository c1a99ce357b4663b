/*
 * Blinking prompt placed at a fixed spot under the adventure process window. Its alpha ping-pongs
 * between 0 and 1, taking 1.5 seconds per direction.
 */
using UnityEngine;
using System.Collections;

public class SelectCardMsg : MonoBehaviour {
	
    void Awake() {
        transform.SetParent(GameObject.Find(Constant.GO_ADV_PROC_WINDOW).transform);
        transform.localScale = new Vector2(1f, 1f);
        transform.localPosition = new Vector2(0f, 265f);
        name = "SelectCardMsg";
    }

    void Start() {
        Hashtable alphaMove = new Hashtable();
        alphaMove.Add("from", 0f);
        alphaMove.Add("to", 1f);
        alphaMove.Add("time", 1.5f);
        alphaMove.Add("easetype", iTween.EaseType.linear);
        alphaMove.Add("looptype", iTween.LoopType.pingPong);
        // iTween passes each interpolated value to ActionFade.
        alphaMove.Add("onupdate", "ActionFade");
        iTween.ValueTo(gameObject, alphaMove);
    }

    void ActionFade(float value) {
        // The color is reset to white with only the alpha varying, which overrides any tint set
        // elsewhere.
        GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, value);
    }
}
