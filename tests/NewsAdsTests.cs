/*
 * Runs the game against a temporary data-server folder to check the news board, the adverts and
 * the ad settings it fetches, then reward movies and the exit window. Server writes path/text
 * pairs under Dir, so each test reads only its own files, and Play.Start and Restart are pointed
 * at that folder. Results are read from UI text, from the board button's last animator trigger and
 * from lines the host printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewsAdsTests {
	const string Dir = "pokega/normal/data_pokega";

	/// <summary>A data server folder of its own: file path, then text, pairs.</summary>
	static string Server(params string[] files) {
		// A new Guid per call keeps folders apart between tests and loop passes. The koukoku
		// folder is made up front because the advert files go in it.
		string root = Path.Combine(Path.GetTempPath(), "news-ads-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(root, Dir, "koukoku"));
		for (int i = 0; i < files.Length; i += 2) File.WriteAllText(Path.Combine(root, Dir, files[i]), files[i + 1]);
		return root;
	}

	/// <summary>
	/// The last trigger set on the board button: NewInfo while news is unread, Normal otherwise.
	/// </summary>
	static string Badge() { return Play.Find("InfoBoardManager/button").GetComponent<Animator>().lastTrigger; }
	static string Text(string path) { return Play.Find(path).GetComponent<Text>().text; }

	[Fact]
	public void NewsLightsTheButtonAndReadingItSavesTheVersion() {
		// The first line, v2, is left out of the message, and the remaining lines each end with
		// CRLF. Once the board has been read, the restart shows Normal.
		string server = Server("android_new_info.txt", "v2\n夏祭り\n修正");
		Play.Start(server);
		Play.Run("wait 1");
		Assert.Equal("NewInfo", Badge());
		Play.Run("tap InfoBoardManager/button", "wait 1");
		Assert.Equal("夏祭り\r\n修正\r\n", Text("Set_UI/ui_popup_place/InfoBoardWindow/paper/message"));
		Assert.Null(Play.Find("InfoBoardWindow/koukokuSet"));
		Play.Run("tap InfoBoardWindow/btnClose", "wait 1");
		Assert.Null(Play.Find("InfoBoardWindow"));
		Play.Restart(server);
		Play.Run("wait 1");
		Assert.Equal("Normal", Badge());
	}

	[Fact]
	public void MissingOrEmptyNewsShowsTheAdvert() {
		// null means there is no news file, and the other value is whitespace only. Both must fall
		// back to the advert and leave the button Normal.
		foreach (string news in new[] { null, " \n" }) {
			string server = Server("koukoku/android_koukoku_url.txt", "http://ad.example/", "koukoku/android_koukoku_info.txt", "広告です");
			if (news != null) File.WriteAllText(Path.Combine(server, Dir, "android_new_info.txt"), news);
			Play.Start(server);
			Play.Run("wait 1", "tap InfoBoardManager/button", "wait 1");
			Assert.Equal("Normal", Badge());
			Assert.Equal("広告です\r\n", Text("InfoBoardWindow/koukokuSet/message"));
			Play.Run("tap koukokuSet/btnYes");
			Assert.True(Play.Printed("open url: http://ad.example/"));
		}
	}

	[Fact]
	public void AdventureAdsFollowTheFetchedSettingsAndAdsOffRemovesThem() {
		// The two comma fields become scheduleAd and adventureAd, and the two counts are read as
		// integers.
		string server = Server("ad_controller.txt", "2,2", "ad_view_count.txt", "5", "ad_adv_view_count.txt", "3");
		Play.Start(server);
		Play.Run("wait 1");
		AdController ad = Play.Find("GameManager").GetComponent<AdController>();
		Assert.Equal(("2", "2", 5, 3), (ad.scheduleAd, ad.adventureAd, ad.viewCount, ad.advViewCount));
		// AdventureResult's Admob branch, six adventures closed
		for (int i = 0; i < 6; i++) Play.Run("send AdmobManager ShowInterstatial " + ad.advViewCount);
		// Six closes with advViewCount 3 show an interstitial on every third one, so 2.
		Assert.Equal(2, Host.Output.Count(l => l == "ad: admob interstitial"));

		// With koukokuflg at 1 no ad manager object may be in the scene and no ad line may be
		// printed.
		PlayerPrefs.SetInt("koukokuflg", 1);
		Play.Restart(server);
		Play.Run("wait 1");
		foreach (string name in new[] { "AdmobManager", "NendInterstitial", "ISManager", "ADGManager" })
			Assert.Null(Play.Find(name));
		Assert.DoesNotContain(Host.Output, l => l.StartsWith("ad:"));
	}

	[Fact]
	public void AdSettingsFallBackToSurupassAndDefaultCounts() {
		// No files, blank files and a controller line with three fields all fall back to
		// AD_SURUPASS for both settings and to counts of 10 and 1.
		foreach (string[] files in new[] {
			new string[0],
			new[] { "ad_controller.txt", " ", "ad_view_count.txt", "", "ad_adv_view_count.txt", "\n" },
			new[] { "ad_controller.txt", "2,2,4" },
		}) {
			Play.Start(Server(files));
			Play.Run("wait 1");
			AdController ad = Play.Find("GameManager").GetComponent<AdController>();
			Assert.Equal((Constant.AD_SURUPASS, Constant.AD_SURUPASS, 10, 1), (ad.scheduleAd, ad.adventureAd, ad.viewCount, ad.advViewCount));
		}
	}

	[Fact]
	public void RewardMoviesGiveGoldResetTheAdventureAndGiveACrystal() {
		Play.Start();
		Play.Run("wait 1");
		GameData data = Play.Data;
		int money = data.money;
		// the SDK's report that a movie is ready plays none unasked
		Play.Find("GameManager").SendMessage("MovieRewardCallback", new System.Collections.ArrayList { (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE, "slot", "network" });
		// A PREPARE status must not start playback by itself.
		Assert.False(Play.Printed("movie reward: playing"));
		Play.Run("tap btnGoldReward", "wait 1");
		// The gold movie adds 2000, records the current year in GoldRewardYear and removes its own
		// button.
		Assert.Equal(money + 2000, data.money);
		Assert.Equal(data.year, PlayerPrefs.GetInt("GoldRewardYear"));
		Assert.Null(Play.Find("btnGoldReward"));
		Assert.True(Play.Printed("toast: 2000Goldを手に入れました！"));

		// an adventure just closed: charging, and the reward popup (as AdventureResult opens it)
		data.advAvailableFlg = false;
		data.advLastDate = DateTime.Now;
		Play.Run("send Set_UI ShowMovieReward_Adventure", "tap AdvRewardWindow/btnMovie", "wait 1");
		Assert.Null(Play.Find("AdvRewardWindow"));
		Assert.Null(Play.Find("btnAdvReward"));
		// The adventure movie ends the charge, so advAvailableFlg is true again and both reward
		// entries close.
		Assert.True(data.advAvailableFlg);

		Play.Run("open CrystalShopWindow", "tap CrystalShopWindow/btnMovie", "wait 1");
		// The crystal movie adds one crystal, shown as 1 on a new game.
		Assert.Equal("1", Text("Set_UI/crystal"));
		Assert.Equal("クリスタルの原石を1個手に入れました！", Text("ui_popup_place/CrystalRewardAlert(Clone)/text"));
	}

	[Fact]
	public void ExitWindowClosesOnNoAndQuitsOnOk() {
		Play.Start();
		Play.Run("open ExitWindow");
		Assert.NotNull(Play.Find("Set_UI/ui_popup_place/ExitWindow"));
		// No closes the window without quitting; only OK prints quit.
		Play.Run("tap ExitWindow/btnNo", "wait 0.1");
		Assert.Null(Play.Find("ExitWindow"));
		Assert.False(Play.Printed("quit"));
		Play.Run("open ExitWindow", "tap ExitWindow/btnOK");
		Assert.True(Play.Printed("quit"));
	}
}
