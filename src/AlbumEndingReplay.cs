/*
 * Replays one ending from the album. ReplayEnding loads the background and splits the message on
 * commas into pages, with the girl's name inserted. Each NextPage call shows the next page and
 * destroys the window after the last one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アルバムのエンディングリプレイ: 背景とメッセージをタップでめくり、最後のページで閉じる
/// </summary>
public class AlbumEndingReplay : MonoBehaviour {
	public EndingData endingData;
	public Image endingBg;
	public Text endingText;

	string[] pages;
	int page;

	void Awake () {
		name = "AlbumEndingReplay";
		transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		transform.localScale = Vector2.one;
		transform.localPosition = Vector2.zero;
	}

	//エンディングの背景とメッセージを出す([娘]は名前に)
	public void ReplayEnding (int no, string girlName) {
		int localType = GameObject.FindGameObjectWithTag ("GameData").GetComponent<LocalizeData> ().localType;
		// localType picks the language sheet and no picks the row, so both must be in range.
		EndingData.Param p = endingData.sheets [localType].list [no];
		endingBg.sprite = Resources.Load<Sprite> (Constant.ENDING_GRAPHIC_DIR + p.ending_background);
		// For example, "A,B" gives two pages; NextPage from page 1 makes page 2, which is at least
		// Length 2, so the window closes.
		pages = p.message.Replace ("[娘]", girlName).Split (',');
		page = 0;
		endingText.text = pages [page];
	}

	//タップで次のページ、最後のページなら閉じる
	public void NextPage () {
		page++;
		if (page >= pages.Length) {
			Destroy (gameObject);
		} else {
			endingText.text = pages [page];
		}
	}
}
