/*
 * Page buttons for the present list. Each plays the select sound and asks the EventBirthManager on
 * this same GameObject to show the page one after or one before its presentPage.
 */
using UnityEngine;

/// <summary>
/// 誕生日プレゼント一覧のページ送り(ViewItemListが前後のボタンを出し分ける)
/// </summary>
public class PresentPager : MonoBehaviour {

	public void NextPage()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		EventBirthManager birthManager = GetComponent<EventBirthManager>();
		birthManager.ViewItemList(birthManager.presentPage + 1);
	}

	public void PreviousPage()
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 0.7f);
		EventBirthManager birthManager = GetComponent<EventBirthManager>();
		birthManager.ViewItemList(birthManager.presentPage - 1);
	}
}
