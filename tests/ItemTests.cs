/*
 * Checks the item window against a bag built by hand: paging, type tabs, equipping, taking off,
 * using, refusals and getting new items. Bag starts a new game and appends master rows directly to
 * itemList, so the rows are named by itemNo 1, 2, ... in bag order. Taps go through each
 * confirmation alert, and Restart shows which changes were saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests {
	/// <summary>A new game whose bag holds these master items (by item_cd), numbered 1, 2, ...</summary>
	static GameData Bag(params int[] cds) {
		Play.Start();
		GameData d = Play.Data;
		ItemData master = Play.Find("GameData").GetComponent<ItemController>().itemData;
		// item_cd counts from 1 but the sheet list from 0, hence cd - 1. uniqueItemNo is bumped
		// for every item so the numbers stay distinct.
		foreach (int cd in cds)
			d.itemList.Add(new SaveData.MyItemData { itemNo = ++d.uniqueItemNo, itemDetail = master.sheets[0].list[cd - 1] });
		return d;
	}

	static string Rows(string scroll) {
		return string.Join(",", Play.Find(scroll).transform.Cast<Transform>().Select(t => t.name));
	}

	static string Text(string path) { return Play.Find(path).GetComponent<Text>().text; }

	/// <summary>
	/// True when the row's equiped mark image is enabled; the row must exist.
	/// </summary>
	static bool Equiped(string row) { return Play.Find(row + "/equiped").GetComponent<Image>().enabled; }

	[Fact]
	public void ListTurnsPagesAndTabsShowTheirType() {
		// As the tab checks below show, cds 1-4 are equipment, 5-10 usable and 13-14 other. Twelve
		// items fill page one with ten and leave two for page two.
		Bag(1, 5, 13, 2, 6, 14, 3, 7, 4, 8, 9, 10);
		Play.Run("open ItemWindow");
		Assert.Equal("1,2,3,4,5,6,7,8,9,10", Rows("allItemScroll"));
		Assert.NotNull(Play.Find("allItemScrollBase/next"));
		Assert.Null(Play.Find("allItemScrollBase/previous"));
		Play.Run("tap allItemScrollBase/next");
		Assert.Equal("11,12", Rows("allItemScroll"));
		Assert.Null(Play.Find("allItemScrollBase/next"));
		Play.Run("tap allItemScrollBase/previous");
		// Going back restores a full page of ten rows.
		Assert.Equal(10, Play.Find("allItemScroll").transform.childCount);
		Play.Run("tap tabEquip", "wait 1");
		Assert.Equal("item_tab_equip_on", Play.Find("tabEquip").GetComponent<Image>().sprite.name);
		Assert.Equal("item_tab_all_off", Play.Find("tabAll").GetComponent<Image>().sprite.name);
		Assert.Equal("1,4,7,9", Rows("equipItemScroll"));
		Assert.Equal("2,5,8,10,11,12", Rows("useItemScroll"));
		Assert.Equal("3,6", Rows("otherItemScroll"));
	}

	[Fact]
	public void EquipMarksTheRowAndGivesItsBonuses() {
		GameData d = Bag(1, 2);
		Play.Run("open ItemWindow", "tap tabEquip", "tap equipItemScroll/1", "tap ItemEquipAlert(Clone)/ok", "wait 1");
		Assert.True(Equiped("equipItemScroll/1"));
		Assert.Equal(1, d.activeGirl.equipItemNo);
		Assert.Equal("木の剣", d.activeGirl.equipItemName);
		Assert.Equal(10, d.activeGirl.itemStr);
		// Equipping a second item replaces the first one's bonuses instead of adding to them, so
		// itemStr falls back to 0 while itemInt becomes 10.
		Play.Run("tap equipItemScroll/2", "tap ItemEquipAlert(Clone)/ok", "wait 1");
		Assert.False(Equiped("equipItemScroll/1"));
		Assert.True(Equiped("equipItemScroll/2"));
		Assert.Equal("魔法の杖", d.activeGirl.equipItemName);
		Assert.Equal((0, 10), (d.activeGirl.itemStr, d.activeGirl.itemInt));
	}

	[Fact]
	public void TakeOffClearsTheMarkNameAndBonuses() {
		GameData d = Bag(3);
		// Tapping the equipped row a second time offers to take the item off instead of equipping
		// it.
		Play.Run("open ItemWindow", "tap allItemScroll/1", "tap ItemEquipAlert(Clone)/ok", "wait 1", "tap allItemScroll/1");
		Assert.StartsWith("【革の服】", Text("TakeOffAlert(Clone)/text"));
		Play.Run("tap TakeOffAlert(Clone)/ok", "wait 1");
		Assert.False(Equiped("allItemScroll/1"));
		Assert.False(((SaveData.MyItemData)d.itemList[0]).equiped);
		Assert.Equal((0, ""), (d.activeGirl.equipItemNo, d.activeGirl.equipItemName));
		Assert.Equal((0, 0), (d.activeGirl.itemDex, d.activeGirl.itemMoral));
	}

	[Fact]
	public void UseAppliesRemovesAndToasts() {
		GameData d = Bag(5, 13);
		d.activeGirl.fatigue = 60;
		Play.Run("open ItemWindow", "tap tabUse", "tap useItemScroll/1", "tap ItemUseAlert(Clone)/ok", "wait 1");
		// Fatigue 60 drops by 50 to 10, the same amount the toast reports.
		Assert.Equal(10, d.activeGirl.fatigue);
		Assert.Single(d.itemList);
		Assert.Equal("2", Rows("allItemScroll"));
		Assert.Equal("", Rows("useItemScroll"));
		Assert.True(Play.Printed("toast: 疲労度50回復"));
		// the game saves when it quits
		Play.Run("quit");
		// Restart reloads what quitting saved, so the used item stays gone.
		Play.Restart();
		Assert.Equal((10, 1), (Play.Data.activeGirl.fatigue, Play.Data.itemList.Count));
	}

	[Fact]
	public void RefusedItemsShowWhyAndChangeNothing() {
		GameData d = Bag(5, 6, 11);
		d.activeGirl.height = Constant.MAX_GIRL_HEIGHT - 1;
		string[] why = {
			"疲労度が0の時は【栄養ドリンク】は使えません。",
			"身長が250cm以上になるの場合は【ミルク】は使えません。",
			"冒険に行ける状態のため【冒険の砂時計】は使えません。",
		};
		Play.Run("open ItemWindow");
		// A new game has fatigue 0 and an adventure ready, and height is set one below the
		// maximum. Each refusal must show its reason and open no use alert.
		for (int i = 0; i < why.Length; i++) {
			Play.Run("tap allItemScroll/" + (i + 1));
			Assert.Equal(why[i], Text("UnUserAlert/message"));
			Assert.Null(Play.Find("ItemUseAlert(Clone)"));
			Play.Run("tap UnUserAlert/ok");
		}
		Assert.Equal(3, d.itemList.Count);
		Assert.Equal((0, Constant.MAX_GIRL_HEIGHT - 1), (d.activeGirl.fatigue, d.activeGirl.height));
		// 冒険がチャージ中なら砂時計は使える(拒否の後でも)
		Play.Run("send GameManager ChangeBtnAdvToCharge", "tap allItemScroll/3");
		Assert.Null(Play.Find("UnUserAlert"));
		Assert.StartsWith("【冒険の砂時計】", Text("ItemUseAlert(Clone)/text"));
	}

	[Fact]
	public void GetItemAddsANumberedItemAndSavesUntilTheBagIsFull() {
		GameData d = Bag();
		// With uniqueItemNo at 7 the new item must be numbered 8. It must appear in the tab its
		// item_type picks: 0 equip, 1 use, 2 other.
		d.uniqueItemNo = 7;
		Play.Run("open ItemWindow", "send ItemWindow GetItem");
		SaveData.MyItemData got = (SaveData.MyItemData)d.itemList[0];
		Assert.Equal(8, got.itemNo);
		Assert.NotNull(Play.Find(new[] { "equipItemScroll", "useItemScroll", "otherItemScroll" }[got.itemDetail.item_type] + "/8"));
		// This restart comes without a quit, so the item is only there if GetItem saved it.
		Play.Restart();
		d = Play.Data;
		Assert.Equal((8, got.itemDetail.item_cd), (d.uniqueItemNo, ((SaveData.MyItemData)d.itemList[0]).itemDetail.item_cd));
		while (d.itemList.Count < d.maxCarry) d.itemList.Add(got);
		// With the bag full GetItem adds nothing and uses up no item number.
		Play.Run("open ItemWindow", "send ItemWindow GetItem");
		Assert.Equal((d.maxCarry, 8), (d.itemList.Count, d.uniqueItemNo));
	}
}
