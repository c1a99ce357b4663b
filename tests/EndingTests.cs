/*
 * Checks which ending plays. Each case starts a fresh game, sets the girl's renown, stats and
 * special ending, opens the ending window and reads the background sprite. One fact plays an
 * ending through to NameMaking and checks that it is recorded and the girl is reset.
 */
using UnityEngine.UI;
using Xunit;

public class EndingTests {
	// A girl with these stats, the EndingWindow opened (and the popup answered): the ending's background (ED_NN), null while none plays.
	static string Ending(int renown, int str, int intel, int dex, int app, int moral, int special = 0, string answer = null) {
		Play.Start();
		SaveData.GirlsData g = Play.Data.activeGirl;
		g.renown = renown; g.strength = str; g.intelligence = intel; g.dextality = dex; g.appeal = app; g.moral = moral;
		g.specialEnding = special;
		Play.Run("open EndingWindow");
		if (answer != null) Play.Run("tap " + answer);
		// Null while the special-ending popup waits for an answer, as no ending has started.
		return Play.Find("endingBg")?.GetComponent<Image>().sprite.name;
	}

	[Fact]
	public void EndingPlaysToNameMakingAndIsRecorded() {
		Play.Start();
		SaveData.GirlsData g = Play.Data.activeGirl;
		g.name = "アン"; g.renown = 450; g.strength = 50; g.intelligence = 80;
		// Renown 450 with intelligence highest plays ending 7, the one found unlocked after the
		// restart.
		Play.Run("open EndingWindow", "wait 3", "tap messageBox", "wait 3");
		Assert.Contains("message \"アンは魔道士として生きていくことにした。\"", Play.Show("messageBox"));
		Play.Run("tap messageBox", "wait 3", "tap messageBox", "wait 0.5");
		Assert.Contains("endText \"魔道士 END\"", Play.Show("messageBox"));
		Play.Run("wait 6");
		Assert.Contains("こうして一人の少女の物語は幕を閉じた。", Play.Show("brothMessageBox"));
		Play.Run("tap brothMessageBox", "wait 3");
		// The last page moves on only with a tap, not by waiting.
		Assert.False(Play.Printed("scene: NameMaking"));
		Play.Run("tap brothMessageBox");
		Assert.True(Play.Printed("scene: NameMaking"));
		Play.Restart();
		Assert.True(Play.Data.unlockEndingData[7]);
		Assert.Equal("娘", Play.Data.activeGirl.name);
		Assert.Equal(0, Play.Data.activeGirl.renown);
	}

	[Fact]
	public void EndingFollowsRenownHighestStatAndSpecial() {
		Assert.Equal("ED_17", Ending(1000, 0, 0, 0, 0, 0));
		Assert.Equal("ED_16", Ending(800, 0, 0, 0, 0, 0));
		Assert.Equal("ED_14", Ending(799, 0, 0, 0, 0, 9));
		// 600 and 599 fall on two sides of a renown boundary: ED_15 here, and below it the appeal
		// ending ED_08, also seen at renown 400.
		Assert.Equal("ED_15", Ending(600, 0, 0, 9, 0, 0));
		Assert.Equal("ED_08", Ending(599, 0, 0, 0, 9, 0));
		Assert.Equal("ED_02", Ending(200, 0, 9, 0, 0, 0));
		// ties: strength, intelligence, dextality, appeal, moral
		Assert.Equal("ED_06", Ending(400, 9, 9, 9, 9, 9));
		Assert.Equal("ED_07", Ending(400, 0, 9, 9, 9, 9));
		Assert.Equal("ED_10", Ending(400, 0, 0, 9, 9, 9));
		Assert.Equal("ED_08", Ending(400, 0, 0, 0, 9, 9));
		// below 200: BAD END only with every stat under -300
		Assert.Equal("ED_00", Ending(199, 0, 0, 0, 0, 0));
		Assert.Equal("ED_23", Ending(199, -301, -301, -301, -301, -301));
		Assert.Equal("ED_00", Ending(199, -301, -301, -301, -301, -300));
		// special: the popup names the job; OK plays it, No the normal ending
		Assert.Null(Ending(0, 0, 0, 0, 0, 0, 3));
		Assert.Contains("endingPopupText \"娘には勇者になれる素質があるようです。勇者の道に進ませますか？\"", Play.Show("EndingWindow"));
		Assert.Equal("ED_20", Ending(0, 0, 0, 0, 0, 0, 3, "btnOk"));
		Assert.Equal("ED_18", Ending(0, 0, 0, 0, 0, 0, 1, "btnOk"));
		Assert.Equal("ED_22", Ending(0, 0, 0, 0, 0, 0, 5, "btnOk"));
		// No plays the renown ending, the same ED_17 as with no special set.
		Assert.Equal("ED_17", Ending(1000, 0, 0, 0, 0, 0, 5, "btnNo"));
	}
}
