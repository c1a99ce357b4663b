// Jobs 8, 9, 10 and 25: the parties, the card rounds and the swipe battle, closing the adventure, the cooldown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using T1 = Constant.ADV_CARDSET_1_TYPE;
using T2 = Constant.ADV_CARDSET_2_2_TYPE;

/// <summary>
/// Each fact starts from Play.Start, drives the game with Play.Run commands (open, tap, swipe,
/// wait) and reads the outcome from shown objects and Play.Data. The helpers look objects up by
/// path on every use, so they see the window as it stands at that moment.
/// </summary>
public class AdventureTests {
	/// <summary>
	/// The order is clockwise, so (i + 1) % 4 always names a direction other than i. For example,
	/// left at 3 becomes up at 0, which the wrong-swipe step relies on.
	/// </summary>
	static readonly string[] Dirs = { "up", "right", "down", "left" };
	/// <summary>
	/// Indexed by the recruit number: the facts expect RNG at index 2, both as the row colour and
	/// as recruitType.
	/// </summary>
	static readonly Color[] Colours = { Constant.ADV_RECRUIT_COLOR_FIG, Constant.ADV_RECRUIT_COLOR_MAG,
		Constant.ADV_RECRUIT_COLOR_RNG, Constant.ADV_RECRUIT_COLOR_BRD, Constant.ADV_RECRUIT_COLOR_CLR };

	/// <summary>
	/// Found anew on each use. Once the window has closed, Play.Find gives null and reading
	/// transform throws, so Result and Chara only work while an adventure is shown.
	/// </summary>
	static Transform Proc => Play.Find("AdventureProcWindow").transform;
	static AdventureResultData Result => Proc.GetComponent<AdventureResultData>();
	static AdventureChara Chara => Proc.Find("actionSet/actionChara").GetComponent<AdventureChara>();
	static AdvCard[] Cards() => Play.Find("cardPlace").GetComponentsInChildren<AdvCard>();
	static int Hearts(string area) => Proc.Find("actionSet/battleInfo/" + area).childCount;
	/// <summary>
	/// Strips the sprite prefix, so the rest (e.g. up) is both a Dirs entry and the word the swipe
	/// command takes.
	/// </summary>
	static string Arrow(Transform a) => a.GetComponent<Image>().sprite.name.Replace("arrow_white_", "");

	/// <summary>A first start; party 0 gets this objective and recruit and sets out.</summary>
	static void Begin(int seed, Constant.ADV_OBJECTIVE_TYPE objective, Constant.ADV_RECRUIT_TYPE recruit) {
		Play.Start();
		// Seeded after Play.Start and before btnOK deals the cards, so a seed gives the same deal
		// on every run.
		UnityEngine.Random.InitState(seed);
		// The entries of partys need the cast. Objective and recruit are set before the window
		// opens, so the adventure starts with them.
		var party = (SaveAdvPartyData.PartyData)Play.Data.saveAdvPartyData.partys[0];
		party.objective = objective;
		party.recruit = recruit;
		Play.Run("open AdventureWindow", "tap partyItem_0", "tap btnOK", "wait 2");
	}

	/// <summary>
	/// First throws when no card matches, which fails the fact. The wait is the time the round gets
	/// to play out, from 2.5 to 5 seconds depending on the card.
	/// </summary>
	static void Pick(Func<AdvCard, bool> match, float wait) {
		Play.Run("tap " + Cards().First(match).name, "wait " + wait);
	}

	static void SwipeRow() {
		// Each arrow's expected direction is read from its own sprite in child order, so the whole
		// row is answered correctly.
		foreach (Transform a in Play.Find("arrowSpace").transform) Play.Run("swipe " + Arrow(a));
		Play.Run("wait 0.5");
	}

	/// <summary>
	/// Three empty rounds end an adventure with no battle or treasure, the shortest way to close
	/// one and start the cooldown.
	/// </summary>
	static void NothingThreeTimesAndClose() {
		for (int i = 0; i < 3; i++) {
			Pick(c => c.card_first == T1.NONE, 2.5f);
			Assert.Equal(Constant.ADV_ACT_START_MESSAGE_NONE, Play.Find("message").GetComponent<Text>().text);
			Play.Run("wait 2.5");
		}
		Play.Run("tap AdventureResultWindow/btnClose", "wait 1");
	}

	[Fact]
	public void PartiesAreListedAndOneIsChosenWithTheBagCheck() {
		Play.Start();
		var partys = Play.Data.saveAdvPartyData.partys;
		Play.Run("open AdventureWindow");
		for (int i = 0; i < Constant.MAX_PARTY; i++) {
			var pd = (SaveAdvPartyData.PartyData)partys[i];
			Transform row = Play.Find("listBase/partyItem_" + i).transform;
			Assert.Equal(pd.partyDetail.name, row.Find("name").GetComponent<Text>().text);
			Assert.Equal(pd.GetObjectiveString(), row.Find("objective").GetComponent<Text>().text);
			Assert.Equal(pd.GetRecruitString(), row.Find("recruit").GetComponent<Text>().text);
			Assert.Equal(Colours[pd.GetRecruit()], row.Find("recruit").GetComponent<Text>().color);
		}
		var p3 = (SaveAdvPartyData.PartyData)partys[3];
		p3.recruit = Constant.ADV_RECRUIT_TYPE.RNG;
		Play.Run("tap partyItem_3");
		Assert.Equal(p3.partyDetail.name, Play.Find("PartySelectWindow(Clone)/textName").GetComponent<Text>().text);
		Assert.Equal(Colours[2], Play.Find("textRecruit").GetComponent<Text>().color);
		// Same object, not a copy: tapping the row makes that save entry the active party.
		Assert.Same(p3, Play.Find("AdventureWindow").GetComponent<AdventureManager>().activeParty);

		// More than maxCarry items: the alert, no adventure; exactly maxCarry: it starts.
		for (int i = 0; i <= Play.Data.maxCarry; i++) Play.Data.itemList.Add(new SaveData.MyItemData());
		Play.Run("tap btnOK");
		Assert.Null(Play.Find("AdventureProcWindow"));
		Play.Run("tap ItemCheckAlert(Clone)/btnOK");
		// The loop added maxCarry + 1 items, with i running from 0 through maxCarry; taking one
		// away brings the count back to the limit.
		Play.Data.itemList.RemoveAt(0);
		Play.Run("tap partyItem_3", "tap btnOK");
		Assert.Equal((int)p3.objective, Result.objectiveType);
		// 2 is RNG, the recruit set on p3 before its row was tapped.
		Assert.Equal(2, Result.recruitType);
	}

	[Fact]
	public void AdventurePlaysThreeRoundsOfCards() {
		Begin(1, Constant.ADV_OBJECTIVE_TYPE.TREASURE, Constant.ADV_RECRUIT_TYPE.MAG);
		// The first deal lays out twelve cards.
		Assert.Equal(12, Cards().Length);
		Assert.NotNull(Play.Find("SelectCardMsg"));
		AdvCard pick = Cards().First(c => c.card_first == T1.TREASURE), other = Cards().First(c => c != pick);
		Play.Run("tap " + pick.name);
		// The picked card no longer takes a tap.
		Assert.False(Host.Tap(pick.gameObject));
		Play.Run("tap " + other.name, "wait 2");
		// After the second tap, SelectCardSet holds a single card and cardPlace is empty, and the
		// first pick shows the treasure card face.
		Assert.Equal(1, Play.Find("SelectCardSet").transform.childCount);
		Assert.Empty(Cards());
		Assert.Null(Play.Find("SelectCardMsg"));
		Assert.Equal("adventure_card_treasure", pick.GetComponent<Image>().sprite.name);

		Play.Run("wait 2.5");
		Assert.Equal(Constant.ADV_ACT_START_MESSAGE_TREASURE, Play.Find("message").GetComponent<Text>().text);
		Assert.NotNull(Play.Find("actionObjDaiza/chest(Clone)"));
		// A treasure round deals a second set, all of the treasure kind.
		Assert.All(Cards(), c => Assert.Equal(Constant.ADV_CARD_TYPE.SECOND_TREASURE, c.cardType));
		Pick(c => c.card_tresure == T2.TRAP, 2.5f);
		Assert.Equal(AdventureChara.CHARA_ACTION.TRAP, Chara.action);
		Assert.NotNull(Play.Find("TrapEffect(Clone)"));
		Play.Run("wait 2.5");
		// Two more treasure rounds make three chests, giving trap, money and item once each.
		Pick(c => c.card_first == T1.TREASURE, 4.5f);
		Pick(c => c.card_tresure == T2.MONEY, 5f);
		Pick(c => c.card_first == T1.TREASURE, 4.5f);
		Pick(c => c.card_tresure == T2.ITEM, 5f);

		// Treasure hunt figures: 3 intelligence and 600 gold a chest, 100 fatigue for the trap.
		var r = Result;
		Assert.Equal((3, 600, 6, 100, 1), (r.chest, r.money, r.changeInt, r.changeFat, r.items.Count));
		Assert.Equal("3", Play.Find("AdventureResultWindow/txtChest").GetComponent<Text>().text);
	}

	[Fact]
	public void BattleIsWonByRightSwipesAndLostByHitsOrTime() {
		Begin(2, Constant.ADV_OBJECTIVE_TYPE.MONSTER, Constant.ADV_RECRUIT_TYPE.FIG);
		Pick(c => c.card_first == T1.ENEMY, 3.5f);
		Assert.Equal(Constant.ADV_ACT_START_MESSAGE_ENEMY, Play.Find("message").GetComponent<Text>().text);
		Assert.InRange(Play.Find("arrowSpace").transform.childCount, 4, 6);
		Assert.Equal((3, 3), (Hearts("hartAreaPlayer"), Hearts("hartAreaEnemy")));

		// A wrong swipe: the enemy hits for one heart and the same row goes on.
		int first = Array.IndexOf(Dirs, Arrow(Play.Find("answerSprite_0").transform));
		Play.Run("swipe " + Dirs[(first + 1) % 4], "wait 0.5");
		Assert.Equal((2, 3), (Hearts("hartAreaPlayer"), Hearts("hartAreaEnemy")));
		// One full row takes one enemy heart, so three rows win against three hearts.
		SwipeRow();
		Assert.Equal(2, Hearts("hartAreaEnemy"));
		SwipeRow();
		SwipeRow();
		// battleInfo is gone once the enemy is out of hearts.
		Assert.Null(Play.Find("battleInfo"));
		Assert.Equal(AdventureChara.CHARA_ACTION.VICTORY, Chara.action);
		Assert.Equal((1, 20, 20), (Result.win, Result.changeStr, Result.money));

		Play.Run("wait 2.5");
		Pick(c => c.card_first == T1.BOSS, 3.5f);
		// A boss row is longer: 8 to 12 arrows, against 4 to 6 for an enemy.
		Assert.InRange(Play.Find("arrowSpace").transform.childCount, 8, 12);
		SwipeRow();
		SwipeRow();
		SwipeRow();
		// These are totals over both battles: the boss added 40 strength (60 - 20) and 100 gold
		// (120 - 20).
		Assert.Equal((2, 60, 120), (Result.win, Result.changeStr, Result.money));

		// Time out: the finishing hit takes every heart.
		Play.Run("wait 2.5");
		Pick(c => c.card_first == T1.ENEMY, 3.5f);
		// After 4.5 seconds without a swipe the hearts are untouched; by 6 seconds the finishing
		// hit has landed.
		Play.Run("wait 4.5");
		Assert.Equal(3, Hearts("hartAreaPlayer"));
		Play.Run("wait 1.5");
		Assert.Equal(0, Hearts("hartAreaPlayer"));
		Assert.Equal(AdventureChara.CHARA_ACTION.LOOSE, Chara.action);
		// Three battles so far, one of them lost.
		Assert.Equal((3, 1, 100), (Result.battleCount, Result.lose, Result.changeFat));
	}

	[Fact]
	public void DealsFollowTheWeights() {
		// Collects each seed's first deal as a string; at least two must differ.
		var orders = new HashSet<string>();
		foreach (int seed in new[] { 1, 2, 3 }) {
			Begin(seed, Constant.ADV_OBJECTIVE_TYPE.MONSTER, Constant.ADV_RECRUIT_TYPE.FIG);
			var first = Cards().Select(c => c.card_first).ToList();
			// The counts are fixed for every seed: 5 enemy, 1 boss, 5 treasure and 1 none, 12
			// cards in all. Only their order follows the seed.
			Assert.Equal(new[] { 5, 1, 5, 1 }, new[] { T1.ENEMY, T1.BOSS, T1.TREASURE, T1.NONE }.Select(t => first.Count(x => x == t)));
			orders.Add(string.Join(",", first));
			Pick(c => c.card_first == T1.TREASURE, 4.5f);
			var second = Cards().Select(c => c.card_tresure).ToList();
			// The treasure deal is likewise fixed at 5 item, 5 money and 2 trap.
			Assert.Equal(new[] { 5, 5, 2 }, new[] { T2.ITEM, T2.MONEY, T2.TRAP }.Select(t => second.Count(x => x == t)));
		}
		Assert.True(orders.Count > 1);
	}

	[Fact]
	public void CloseAppliesTheResultStartsTheCooldownAndShowsAds() {
		Begin(3, Constant.ADV_OBJECTIVE_TYPE.TREASURE, Constant.ADV_RECRUIT_TYPE.MAG);
		// Five below the cap, so the intelligence the chests give is clamped at MAX_STATUS on
		// close.
		Play.Data.activeGirl.intelligence = Constant.MAX_STATUS - 5;
		int money = Play.Data.money;
		var oldPartys = Play.Data.saveAdvPartyData.partys;
		// Two item picks and one money pick: 600 gold and two items go to the save.
		foreach (T2 t in new[] { T2.ITEM, T2.ITEM, T2.MONEY }) {
			Pick(c => c.card_first == T1.TREASURE, 4.5f);
			Pick(c => c.card_tresure == t, 5f);
		}
		var items = Result.items.Cast<SaveData.MyItemData>().ToList();
		// The result window lists the won items' names in the order they were won.
		Assert.Equal(items.Select(i => i.itemDetail.item_name), Play.Find("ItemSetPlace").GetComponentsInChildren<Text>().Select(t => t.text));

		Play.Run("tap AdventureResultWindow/btnClose", "wait 1");
		Assert.Null(Play.Find("AdventureProcWindow"));
		Assert.Equal(Constant.MAX_STATUS, Play.Data.activeGirl.intelligence);
		Assert.Equal(money + 600, Play.Data.money);
		// The save's item list ends up holding just these items, in order.
		Assert.Equal(items, Play.Data.itemList.Cast<SaveData.MyItemData>());
		// itemCompAry counts from 0 while item_cd starts at 1, hence the minus one.
		Assert.All(items, i => Assert.True(Play.Data.itemCompAry[i.itemDetail.item_cd - 1]));
		// Closing starts the cooldown: the flag drops, advLastDate is set to about now and the
		// timer button is enabled.
		Assert.False(Play.Data.advAvailableFlg);
		Assert.InRange((DateTime.Now - Play.Data.advLastDate).TotalSeconds, 0, 60);
		Assert.True(Play.Find("Set_UI").GetComponent<UIManager>().btnAdvTime.enabled);
		// A new party list of MAX_PARTY entries replaces the old one.
		Assert.NotSame(oldPartys, Play.Data.saveAdvPartyData.partys);
		Assert.Equal(Constant.MAX_PARTY, Play.Data.saveAdvPartyData.partys.Count);
		Assert.NotNull(Play.Find("ui_popup_place/AdvRewardWindow"));
		Assert.True(Play.Printed("bgm: home (loop)"));
		// The server says Admob every second adventure.
		Assert.False(Play.Printed("ad: admob interstitial"));
		// A second adventure, run the short way.
		Play.Run("tap btnBack", "wait 1", "open AdventureWindow", "tap partyItem_0", "tap btnOK", "wait 2");
		NothingThreeTimesAndClose();
		Assert.True(Play.Printed("ad: admob interstitial"));

		// Restart reloads the save: the money, the two items and the lowered flag all survive.
		Play.Restart();
		Assert.Equal((money + 600, 2, false), (Play.Data.money, Play.Data.itemList.Count, Play.Data.advAvailableFlg));
	}

	[Fact]
	public void CooldownEndsAfterTheChargeTimeOrTheResetItem() {
		Begin(4, Constant.ADV_OBJECTIVE_TYPE.MONSTER, Constant.ADV_RECRUIT_TYPE.FIG);
		NothingThreeTimesAndClose();
		Button btnAdvTime = Play.Find("Set_UI").GetComponent<UIManager>().btnAdvTime;
		// The cooldown is still running 3590 seconds after closing and is over by 3605.
		Play.Run("wait 3590");
		Assert.True(!Play.Data.advAvailableFlg && btnAdvTime.enabled);
		Play.Run("wait 15");
		Assert.True(Play.Data.advAvailableFlg && !btnAdvTime.enabled);

		// Charging again after a restart; the item window's reset item sets advLastDate back ADV_RESET_TIME hours.
		Play.Run("tap btnBack", "wait 1", "open AdventureWindow", "tap partyItem_0", "tap btnOK", "wait 2");
		NothingThreeTimesAndClose();
		// The cooldown carries over a restart.
		Play.Restart();
		btnAdvTime = Play.Find("Set_UI").GetComponent<UIManager>().btnAdvTime;
		Play.Run("wait 1");
		Assert.True(!Play.Data.advAvailableFlg && btnAdvTime.enabled);
		ItemData master = Play.Find("GameData").GetComponent<ItemController>().itemData;
		// Entry 10 of the first master sheet gets a fresh unique number, which is also its name
		// under allItemScroll.
		Play.Data.itemList.Add(new SaveData.MyItemData { itemNo = ++Play.Data.uniqueItemNo, itemDetail = master.sheets[0].list[10] });
		Play.Run("open ItemWindow", "tap allItemScroll/" + Play.Data.uniqueItemNo, "tap ItemUseAlert(Clone)/ok", "wait 1");
		Assert.True(Play.Printed("toast: 冒険に行けるようになりました"));
		// advLastDate now lies ADV_RESET_TIME hours before the current time, to within a minute.
		Assert.InRange((DateTime.Now.AddHours(-Constant.ADV_RESET_TIME) - Play.Data.advLastDate).TotalSeconds, 0, 60);
		Assert.True(Play.Data.advAvailableFlg && !btnAdvTime.enabled);
	}
}
