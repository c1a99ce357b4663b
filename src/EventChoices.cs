/*
 * Fills up to five choice buttons from an event's slash-separated choices text. When a button is
 * clicked, it reports that choice number to EventManager and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventChoices : MonoBehaviour
{
	private EventData.Param eventDataParam;

	public GameObject choices_1;
	public GameObject choices_2;
	public GameObject choices_3;
	public GameObject choices_4;
	public GameObject choices_5;

	public void SetChoicesData(EventData.Param occurEventData)
	{
		eventDataParam = occurEventData;
		// A "-" entry hides its button, as does a missing entry past the second. Entries 1 and 2
		// are read without a length check, so the text needs at least one '/'.
		string[] ch = eventDataParam.choices.Split('/');
		if (ch [0] != "-") {
			choices_1.transform.Find ("choices_1_txt").GetComponent <Text> ().text = ch [0];
		} else {
			choices_1.SetActive (false);
		}
		if (ch [1] != "-") {
			choices_2.transform.Find ("choices_2_txt").GetComponent <Text> ().text = ch [1];
		} else {
			choices_2.SetActive (false);
		}
		if (ch.Length >= 3) {
			if (ch [2] != "-") {
				choices_3.transform.Find ("choices_3_txt").GetComponent <Text> ().text = ch [2];
			} else {
				choices_3.SetActive (false);
			}
		} else {
			choices_3.SetActive (false);
		}
		if (ch.Length >= 4) {
			if (ch [3] != "-") {
				choices_4.transform.Find ("choices_4_txt").GetComponent <Text> ().text = ch [3];
			} else {
				choices_4.SetActive (false);
			}
		} else {
			choices_4.SetActive (false);
		}
		if (ch.Length >= 5) {
			if (ch [4] != "-") {
				choices_5.transform.Find ("choices_5_txt").GetComponent <Text> ().text = ch [4];
			} else {
				choices_5.SetActive (false);
			}
		} else {
			choices_5.SetActive (false);
		}
	}

	/// <summary>
	/// choiceNo is passed unchanged to ChoiseResult, and this window is destroyed afterwards.
	/// </summary>
	public void Choices_Click(int choiceNo)
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT,0.7f);
		GameObject.Find ("EventWindow").GetComponent<EventManager>().ChoiseResult(choiceNo);
		Destroy(gameObject);
	}
}
