/*
 * Checks the crystal-priced costume and background shops, and the crystal count kept in both game
 * data and the appc_item_crystal PlayerPrefs key. A purchase is decide then alert ok, and a second
 * decide on an owned item applies it. Restart then shows that both stores hold the same count and
 * that the chosen item survives.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KakinTests {
	static string Crystal { get { return Play.Find("Set_UI/crystal").GetComponent<Text>().text; } }
	static int AppC { get { return PlayerPrefs.GetInt("appc_item_crystal"); } }

	[Fact]
	public void CostumeRefusedWhenShortThenBoughtAndWorn() {
		Play.Start();
		Directory.CreateDirectory(Path.Combine(Play.DataPath, "download"));
		// Writes a file named for costume 3's body image into the download folder before the
		// window opens; the preview later shows chara0body_3.
		File.WriteAllBytes(Path.Combine(Play.DataPath, "download", "chara0body_3.png"), new byte[24]);
		Play.Run("open KakinClothesWindow", "wait 1");
		Assert.Contains("CharactorBody [chara0body]", Play.Show("charactorPlace"));
		Assert.NotNull(Play.Find("costume3/lock"));
		Assert.NotNull(Play.Find("costume0/using"));
		// While the preview switches, the other costume buttons are turned off; a second later the
		// body shows costume 3.
		Play.Run("tap costume3");
		Assert.Contains("(button off)", Play.Show("costume1"));
		Play.Run("wait 1");
		Assert.Contains("CharactorBody [chara0body_3]", Play.Show("charactorPlace"));

		Play.Data.crystal = 29;
		// 29 crystals is below the price, so only the shortage popup appears and nothing is spent.
		Play.Run("tap decideBtn", "wait 1");
		Assert.Contains("\"クリスタルの原石が足りません\"", Play.Show("ui_popup_place"));
		Play.Run("tap KakinShopAlert(Clone)/ok", "wait 1");
		Assert.Equal(29, Play.Data.crystal);

		Play.Data.crystal = 45;
		Play.Run("tap decideBtn", "tap KakinClothesAlert(Clone)/ok", "wait 1");
		// 45 − 30 = 15, so the costume costs 30 crystals, which also explains the refusal at 29.
		Assert.Equal("15", Crystal);
		Assert.Null(Play.Find("costume3/lock"));
		// A second decide on the now unlocked costume wears it, moving the using mark from costume
		// 0 to 3.
		Play.Run("tap decideBtn", "tap KakinClothesAlert(Clone)/ok", "wait 1");
		Assert.NotNull(Play.Find("costume3/using"));
		Assert.Null(Play.Find("costume0/using"));
		Assert.Contains("CharactorBody [chara0body_3]", Play.Show("CharactorSet"));

		// the menu slid away when the window opened; back brings it to x 0
		Play.Find("KakinSelectWindow").transform.localPosition = new Vector2(-448f, 0f);
		Play.Run("tap btnBack", "wait 1");
		Assert.Null(Play.Find("KakinClothesWindow"));
		Assert.Equal(0f, Play.Find("KakinSelectWindow").transform.localPosition.x);

		// After restart, both game data and the pref key must read 15, and ownership and the
		// chosen costume must be kept.
		Play.Restart();
		Assert.Equal(15, Play.Data.crystal);
		Assert.Equal(15, AppC);
		Assert.True(Play.Data.costumeAry[3]);
		Assert.Equal(3, Play.Data.costumeNo);
		Assert.Contains("CharactorBody [chara0body_3]", Play.Show("CharactorSet"));
	}

	[Fact]
	public void BackgroundBoughtAndSet() {
		Play.Start();
		Play.Run("open KakinReformWindow", "wait 1", "tap reform5");
		Assert.Contains("reformBg [event_bg_home_5]", Play.Show("KakinReformWindow"));
		Play.Data.crystal = 29;
		Play.Run("tap decideBtn");
		Assert.Contains("\"クリスタルの原石が足りません\"", Play.Show("ui_popup_place"));
		Play.Run("tap KakinShopAlert(Clone)/ok", "wait 1");

		Play.Data.crystal = 45;
		// Same 30-crystal price as a costume: 45 leaves 15.
		Play.Run("tap decideBtn", "tap KakinReformAlert(Clone)/ok", "wait 1");
		Assert.Equal("15", Crystal);
		Assert.Null(Play.Find("reform5/lock"));
		Play.Run("tap decideBtn", "tap KakinReformAlert(Clone)/ok", "wait 1");
		Assert.Equal("background [event_bg_home_5]", Play.Show("Set_UI/background").Trim());
		Assert.NotNull(Play.Find("reform5/using"));
		Assert.Null(Play.Find("reform0/using"));

		Play.Restart();
		Assert.Equal(15, Play.Data.crystal);
		Assert.Equal(15, AppC);
		Assert.True(Play.Data.reformAry[5]);
		Assert.Equal(5, Play.Data.reformNo);
		Assert.Equal("background [event_bg_home_5]", Play.Show("Set_UI/background").Trim());
	}

	[Fact]
	public void StartShowsTheCountAppCHolds() {
		Play.Start();
		PlayerPrefs.SetInt("appc_item_crystal", 40);
		Play.Restart();
		// At start the shown count follows the pref key. Buying reform 3 then takes 30 from both
		// stores, from 40 to 10.
		Assert.Equal("40", Crystal);
		Play.Run("open KakinReformWindow", "wait 1", "tap reform3", "tap decideBtn", "tap KakinReformAlert(Clone)/ok", "wait 1");
		Assert.Equal(("10", 10), (Crystal, AppC));
	}

	[Fact]
	public void CrystalPurchaseBuysNothingAndSyncsWithAppC() {
		Play.Start();
		PlayerPrefs.SetInt("appc_item_crystal", 25);
		// The purchase view opens and buys nothing, so the shown count and game data both stay at
		// 25.
		Play.Run("open KakinShopWindow", "tap crystalItem0");
		Assert.True(Play.Printed("appc: purchase view opened; nothing bought (unpaid)"));
		Assert.Equal("25", Crystal);
		Assert.Equal(25, Play.Data.crystal);

		// With the network unreachable the shop shows - and game data drops to 0.
		Host.Reachability = NetworkReachability.NotReachable;
		Play.Run("tap crystalItem1");
		Assert.Equal("-", Crystal);
		Assert.Equal(0, Play.Data.crystal);

		// transferred: gameData alone, AppC untouched
		PlayerPrefs.SetInt("TransferAppC", 1);
		// Once TransferAppC is set, no purchase view opens and the count comes from game data
		// alone, leaving the pref key at 25.
		Play.Restart();
		Play.Data.crystal = 40;
		Play.Run("open KakinShopWindow", "tap crystalItem0");
		Assert.False(Play.Printed("appc: purchase view opened; nothing bought (unpaid)"));
		Assert.Equal("40", Crystal);
		Assert.Equal(25, AppC);
	}
}
