/*
 * Drives the game's event windows with scripted taps and waits, then checks the message text,
 * where the figures stand and the data left behind. Girl starts a new game with fixed stats, so
 * the strength total or the appeal total is known in advance. The tournament and dance tests
 * compare that total with thresholds that depend on age. Each event starts with a StartEvent
 * message to EventWindow and is paged through with Next, so the waits line up with how long each
 * page takes to type.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests {
	/// <summary>
	/// Reads the message box's current page; the box must still exist, so this is only called while
	/// an event is showing text.
	/// </summary>
	static string Msg() { return Play.Find("messageBox").GetComponent<Text>().text; }
	static float X(string path) { return Play.Find(path).transform.localPosition.x; }
	// A page turn (or the last tap), then time for the next page to type.
	static void Next(int taps = 1) { for (int i = 0; i < taps; i++) Play.Run("tap messageBox", "wait 2"); }

	/// <summary>
	/// Stats are set only after Play.Start has made a new game. Intelligence and dexterity are
	/// fixed at 10 and the other two item bonuses at 1, so the strength total is str + itemStr +
	/// 22; for example, 98 + 0 + 22 = 120.
	/// </summary>
	static void Girl(int year, int str, int itemStr, int apl = 0, int itemApl = 0) {
		Play.Start();
		Play.Data.year = year;
		Play.Data.activeGirl.strength = str; Play.Data.activeGirl.intelligence = 10; Play.Data.activeGirl.dextality = 10;
		Play.Data.activeGirl.itemStr = itemStr; Play.Data.activeGirl.itemInt = 1; Play.Data.activeGirl.itemDex = 1;
		Play.Data.activeGirl.appeal = apl; Play.Data.activeGirl.itemApeal = itemApl;
	}

	// The semi-final and, after a win, the final, up to the result text.
	static string Battle() {
		Play.Run("send EventWindow StartEvent 3", "wait 2");
		Next(3);
		Play.Run("wait 10");
		// After a semi-final loss no EventBattleWindow remains and the result text is already
		// showing; only a win goes on through the final's pages.
		if (Play.Find("EventBattleWindow") != null) { Next(3); Play.Run("wait 8"); }
		return Msg();
	}

	[Fact]
	public void TournamentBringsBothInAndGoesOnToTheFinal() {
		Girl(1, 98, 0);   // 98+10+10+1+1 = 120: wins both at age 12
		Play.Run("send EventWindow StartEvent 3", "wait 2");
		// The event window must leave the front place while the tournament runs, and it is
		// expected back once the last page closes.
		Assert.Null(Play.Find("Set_UI/ui_front_place/EventWindow"));
		Next(1);
		string semi = Msg();
		Assert.StartsWith("娘の相手は", semi);
		// The first five opponent names are the semi-final pool and the rest are the final's, as
		// these two checks on the message text expect.
		Assert.Contains(Constant.OPPONENT_NAME.Take(5), n => semi.Contains(n));
		Assert.Equal(-100f, X("actionChara"));
		Next(1);
		Assert.Equal(100f, X("opponent"));
		Next(1);
		Play.Run("wait 12");
		Next(1);
		string final = Msg();
		Assert.Contains(Constant.OPPONENT_NAME.Skip(5), n => final.Contains(n));
		// The final's opponent starts at x 300 and has slid to 100 by the next page.
		Assert.Equal(300f, X("opponent"));
		Next(1);
		Assert.Equal(100f, X("opponent"));
		Next(1);
		Play.Run("wait 8");
		Assert.Equal("娘は武闘大会で優勝した！", Msg());
		Next(1);
		Assert.NotNull(Play.Find("EventWindow"));
		Assert.Null(Play.Find("messageBox"));
	}

	[Fact]
	public void TournamentThresholdsByAge() {
		Girl(4, 258, 0);   // 280 at age 15: the semi-final's 280 is reached, the final's 480 not
		// Girl restarts the game before each battle, so none of the three results carries state
		// into the next.
		Assert.Equal("娘は決勝で敗れてしまった…", Battle());
		Girl(4, 247, 10);  // 279, item bonuses counted
		Assert.Equal("娘は準決勝で敗れてしまった…", Battle());
		Girl(4, 448, 10);  // 480
		Assert.Equal("娘は武闘大会で優勝した！", Battle());
	}

	static void Bag(params int[] itemIndexes) {
		ItemController items = Play.Data.GetComponent<ItemController>();
		foreach (int i in itemIndexes) items.LootItemToBag(new SaveData.MyItemData { itemDetail = items.GetItemData(i) });
	}

	[Fact]
	public void BirthdayPresentFromTheSecondPage() {
		Play.Start();
		// Item 1 is not offered, so the rows are three money amounts and then presents by itemNo.
		// The first page holds ten rows, which fits seven presents and leaves 9 and 10 for page
		// two.
		Bag(4, 12, 13, 12, 13, 12, 13, 12, 13, 13);   // one consumable, then nine presents numbered 2-10
		Play.Run("send EventWindow StartEvent 0", "wait 2");
		Assert.Equal("今日は娘の誕生日です。", Msg());
		string[] rows = Play.Find("scroll").transform.Cast<Transform>().Select(t => t.name).ToArray();
		Assert.Equal(new[] { "0", "500", "1000", "2", "3", "4", "5", "6", "7", "8" }, rows);
		Assert.Null(Play.Find("scrollBase/previous"));
		Play.Run("tap next", "wait 1");
		Assert.Equal(new[] { "9", "10" }, Play.Find("scroll").transform.Cast<Transform>().Select(t => t.name).ToArray());
		Play.Run("tap scroll/10");
		Assert.Contains("【花束】", Play.Find("ui_popup_place/PresentAlert(Clone)/text").GetComponent<Text>().text);
		Play.Run("tap ok", "wait 2");
		// Giving present 10 removes only that item from the ten-item bag and leaves the money at
		// 1000.
		Assert.Equal(9, Play.Data.itemList.Count);
		Assert.DoesNotContain(Play.Data.itemList.Cast<SaveData.MyItemData>(), i => i.itemNo == 10);
		Assert.Equal(1000, Play.Data.money);
		Assert.Null(Play.Find("BirthEvent"));
		Assert.Null(Play.Find("PresentAlert(Clone)"));
		Assert.Equal("花束をプレゼントした。", Msg());
		Next(2);
		Assert.Null(Play.Find("messageBox"));
	}

	[Fact]
	public void BirthdayMoneyOrNothing() {
		Play.Start();
		Play.Data.money = 10000;
		// Money rows are named by amount. Tapping no must leave the money untouched, while ok
		// hands over the whole 10000.
		Play.Run("send EventWindow StartEvent 0", "wait 2", "tap scroll/10000", "tap no", "wait 1");
		Assert.Equal(10000, Play.Data.money);
		Play.Run("tap scroll/10000", "tap ok", "wait 2");
		Assert.Equal(0, Play.Data.money);
		Assert.Equal("10000Gをお小遣いにあげた。", Msg());
		Next(2);
		Play.Run("send EventWindow StartEvent 0", "wait 2");
		// With no money and no presents only the 0 row is offered, and choosing it shows the
		// nothing-given text.
		Assert.Equal(new[] { "0" }, Play.Find("scroll").transform.Cast<Transform>().Select(t => t.name).ToArray());
		Play.Run("tap scroll/0", "tap ok", "wait 2");
		Assert.Equal("プレゼントはなかった。", Msg());
	}

	[Fact]
	public void ChoicesShowAndTheTappedOneAnswers() {
		Play.Start();
		Play.Run("send EventWindow StartEvent 2", "wait 2");
		Assert.Equal("助ける", Play.Find("choices_1/choices_1_txt").GetComponent<Text>().text);
		Assert.Equal("声をかける", Play.Find("choices_4/choices_4_txt").GetComponent<Text>().text);
		// Unused choice slots are removed rather than shown blank, so choices_3 and choices_5 are
		// absent.
		Assert.Null(Play.Find("choices_3"));
		Assert.Null(Play.Find("choices_5"));
		Play.Run("tap choices_4", "wait 2");
		// Answering removes every choice button before the answer's two pages play.
		Assert.Null(Play.Find("choices_1"));
		Assert.Equal("おばあさんと世間話をした。", Msg());
		Next(1);
		Assert.Equal("楽しいひとときだった。", Msg());
		Next(1);
		Assert.Null(Play.Find("messageBox"));
	}

	[Fact]
	public void DanceResultByAppeal() {
		Girl(2, 0, 0, 130, 10);   // 140 at age 13: reaches 70 × 2
		Play.Run("send EventWindow StartEvent 1", "wait 2.2");
		Assert.Equal(0f, X("danceChara"));
		Assert.StartsWith("girl_dance_", Play.Find("danceChara").GetComponent<Image>().sprite.name);
		float min = 0, max = 0;   // the moves go to 150, back, to -150 and back
		// Samples x every 0.2 s for at most 30 steps, or until the dancer is gone, so both
		// extremes of the moves are caught.
		for (int i = 0; i < 30 && Play.Find("danceChara") != null; i++) {
			min = Math.Min(min, X("danceChara")); max = Math.Max(max, X("danceChara"));
			Play.Run("wait 0.2");
		}
		Assert.Equal((-150f, 150f), (min, max));
		Play.Run("wait 1");
		Assert.Null(Play.Find("EventDanceWindow"));
		Assert.Equal("見事な踊りで優勝した！", Msg());
		Girl(2, 0, 0, 129, 10);
		// 129 + 10 = 139 falls one short of 140, so the same event ends with the mistake text
		// after its full run.
		Play.Run("send EventWindow StartEvent 1", "wait 12");
		Assert.Equal("ステップを間違えてしまった…", Msg());
	}
}
