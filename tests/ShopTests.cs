/*
 * Checks the shop's monthly stock, buying with its two refusals, selling by pages and what
 * survives a restart. Stock and Bag copy the save data's lists into typed arrays, so each read
 * reflects the current data. Loot puts a master row, by 0-based index, into the bag through
 * ItemController, so it gets the next itemNo.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests {
	static SaveData.MyItemData[] Stock { get { return Play.Data.shopItemList.Cast<SaveData.MyItemData>().ToArray(); } }
	static SaveData.MyItemData[] Bag { get { return Play.Data.itemList.Cast<SaveData.MyItemData>().ToArray(); } }
	static string Text(string path) { return Play.Find(path).GetComponent<Text>().text; }

	static void Loot(int row) {
		var item = new SaveData.MyItemData { itemDetail = Resources.Load<ItemData>("Data/ItemData").sheets[0].list[row] };
		Play.Data.GetComponent<ItemController>().LootItemToBag(item);
	}

	[Fact]
	public void BuyFromTheMonthsStockOrBeRefused() {
		Play.Start();
		Play.Run("open ShopWindow", "wait 1");
		// The stock must be six distinct items, all with shop_type 1, sorted by item_cd and drawn
		// for shopYearMonth 11.
		int[] cds = Stock.Select(i => i.itemDetail.item_cd).ToArray();
		Assert.Equal(6, cds.Distinct().Count());
		Assert.Equal(cds.OrderBy(c => c), cds);
		Assert.All(Stock, i => Assert.Equal(1, i.itemDetail.shop_type));
		Assert.Equal("11", Play.Data.shopYearMonth);
		Assert.Equal(Stock[5].itemDetail.item_name, Text("shopitem_5/itemName"));

		// Money is checked first, then bag space; neither buys.
		Play.Data.money = Stock[0].itemDetail.buying_price - 1;
		// One short of the first price is refused even though the bag still has room.
		Play.Run("tap shopitem_0");
		Assert.Equal("お金が足りません。", Text("ShopShortageAlert(Clone)/Text"));
		Play.Run("tap ShopShortageAlert(Clone)/OK", "wait 1");
		Play.Data.money = 1000;
		// Filling the bag with maxCarry copies of row 13 uses itemNos 1 to maxCarry. Clearing the
		// list afterwards does not reset that count, which is why the bought item is numbered
		// maxCarry + 1.
		for (int i = 0; i < Play.Data.maxCarry; i++) Loot(13);
		Play.Run("tap shopitem_0");
		Assert.Equal("カバンが一杯です。", Text("ShopShortageAlert(Clone)/Text"));
		Play.Run("tap ShopShortageAlert(Clone)/OK", "wait 1");
		Assert.Equal(6, Stock.Length);
		Play.Data.itemList.Clear();

		// The sell sheet, once shown, is rebuilt with the bought item in it.
		Play.Run("tap tabSell", "wait 1", "tap tabBuy", "wait 1", "tap shopitem_2");
		// The sell tab was shown before buying, so the later sell check proves the sheet is
		// rebuilt rather than kept from its first build.
		SaveData.MyItemData bought = Stock[2];
		Assert.StartsWith("【" + bought.itemDetail.item_name + "】", Text("ShopBuyAlert(Clone)/Text"));
		Play.Run("tap ShopBuyAlert(Clone)/OK", "wait 1");
		Assert.Equal(1000 - bought.itemDetail.buying_price, Play.Data.money);
		Assert.Equal(new[] { bought }, Bag);
		Assert.Equal(Play.Data.maxCarry + 1, bought.itemNo);
		// The bought item leaves the stock and the rest keep their order, so only five rows
		// remain.
		Assert.Equal(cds.Where(c => c != bought.itemDetail.item_cd), Stock.Select(i => i.itemDetail.item_cd));
		Assert.Null(Play.Find("shopitem_5"));
		Play.Run("tap tabSell", "wait 1");
		Assert.Equal(bought.itemDetail.item_name, Text("sellItemScroll/" + bought.itemNo + "/itemName"));

		// Saved: the same month keeps the five left; a new month draws six again.
		Play.Restart();
		Play.Run("open ShopWindow", "wait 1");
		Assert.Equal(1000 - bought.itemDetail.buying_price, Play.Data.money);
		Assert.Equal(5, Stock.Length);
		Play.Run("tap btnClose", "wait 1");
		Play.Data.month = 2;
		Play.Run("open ShopWindow", "wait 1");
		Assert.Equal("12", Play.Data.shopYearMonth);
		Assert.Equal(6, Stock.Length);
	}

	[Fact]
	public void SellByPagesButNotWhatIsEquipped() {
		Play.Start();
		// maxCarry 15 leaves room for rows 0 to 11, which get itemNos 1 to 12; the first one is
		// marked equipped by hand.
		Play.Data.maxCarry = 15;
		for (int i = 0; i < 12; i++) Loot(i);
		Bag[0].equiped = true;
		Play.Run("open ShopWindow", "wait 1", "tap tabSell", "wait 1");
		Assert.Equal(10, Play.Find("sellItemScroll").transform.childCount);
		Assert.True(Play.Find("sellItemScroll/1/equiped").GetComponent<Image>().enabled);
		Assert.False(Play.Find("sellItemScroll/2/equiped").GetComponent<Image>().enabled);
		Assert.Null(Play.Find("sellItemScrollBase/previous"));

		// Selling an equipped item is refused with the equipped message, and no sell alert opens.
		Play.Run("tap sellItemScroll/1");
		Assert.StartsWith("装備中のアイテムです。", Text("ShopShortageAlert(Clone)/Text"));
		Play.Run("tap ShopShortageAlert(Clone)/OK", "wait 1");
		Assert.Null(Play.Find("ShopSellAlert(Clone)"));

		Play.Run("tap next", "wait 1");
		Assert.Equal("11,12", string.Join(",", Play.Find("sellItemScroll").transform.Cast<Transform>().Select(t => t.name)));
		Assert.Null(Play.Find("sellItemScrollBase/next"));
		Play.Run("tap sellItemScroll/11", "tap ShopSellAlert(Clone)/OK", "wait 1");
		// itemNo 11 came from row 10, so that row's selling price is added to 1000.
		int money = 1000 + Resources.Load<ItemData>("Data/ItemData").sheets[0].list[10].selling_price;
		Assert.Equal(money, Play.Data.money);
		Assert.DoesNotContain(Bag, i => i.itemNo == 11);
		// The rebuilt list stays on page 2.
		Assert.Equal("12", string.Join(",", Play.Find("sellItemScroll").transform.Cast<Transform>().Select(t => t.name)));
		Play.Run("tap previous", "wait 1");
		Assert.Equal(10, Play.Find("sellItemScroll").transform.childCount);

		// Restart keeps the sale: the same money and eleven items.
		Play.Restart();
		Assert.Equal(money, Play.Data.money);
		Assert.Equal(11, Play.Data.itemList.Count);
	}
}
