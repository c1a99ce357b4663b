/*
 * Checks the album windows. In the stage detail window, owned backgrounds and costumes show as
 * unlocked and locked ones as off; tapping them swaps the background and the girl's body, faces
 * change for a while, and sharing writes and shares a screenshot. In the main window, unlocked
 * endings and collected items show their pictures and open detail windows, while locked ones open
 * nothing. Each fact sets ownership in Play.Data before opening the album.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AlbumTests {
	static string Sprite(string path) { return Play.Find(path).GetComponent<Image>().sprite.name; }

	[Fact]
	public void StageDetailShowsOwnedBackgroundsCostumesFacesAndShares() {
		Play.Start();
		Play.Data.reformAry[2] = true;
		Play.Data.costumeAry[1] = true;
		Play.Data.costumeAry[3] = true;   // owned, but its png was never downloaded
		// a PNG header of 300 x 600 where the shop downloads costumes
		Directory.CreateDirectory(Play.DataPath + "/download");
		// The sprite width of 300 read back below comes from this header.
		File.WriteAllBytes(Play.DataPath + "/download/chara2body_1.png",
			new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 44, 0, 0, 2, 88 });
		Play.Run("open AlbumWindow", "tap btnStage_2", "wait 0.1");
		string detail = Play.Show("AlbumDetailWindow");
		Assert.Contains("CharactorBody [chara2body]", detail);
		// Locked entries show as button off with a lock child; owned ones have neither.
		Assert.Contains("btnReform_1 (button off)\n      lock", detail);
		Assert.Contains("btnReform_2\n", detail);
		Assert.Contains("btnCostume_2 (button off)\n      lock", detail);
		Assert.Contains("btnCostume_1\n", detail);

		Play.Run("tap btnReform_2");
		Assert.Equal("event_bg_home_2", Sprite("albumBg"));
		Play.Run("tap btnCostume_1");
		Assert.Equal("chara2body_1", Sprite("chara2(Clone)/CharactorBody"));
		Assert.Equal(300, Play.Find("chara2(Clone)/CharactorBody").GetComponent<Image>().sprite.rect.width);
		// Costume 3 is owned but has no file, so the body stays on chara2body_1.
		Play.Run("tap btnCostume_3");
		Assert.Equal("chara2body_1", Sprite("chara2(Clone)/CharactorBody"));
		// Costume 0 is the default body.
		Play.Run("tap btnCostume_0");
		Assert.Equal("chara2body", Sprite("chara2(Clone)/CharactorBody"));

		Play.Run("tap btnFace_3");
		Assert.Equal("face_2_3", Sprite("chara2(Clone)/CharactorFace"));
		// While a face plays, the other face buttons are off. After about 3 seconds they come back
		// and the face returns to face_2_0.
		Assert.False(Play.Find("btnFace_1").GetComponent<Button>().enabled);
		Play.Run("wait 3.1");
		Assert.True(Play.Find("btnFace_1").GetComponent<Button>().enabled);
		Assert.Equal("face_2_0", Sprite("chara2(Clone)/CharactorFace"));

		Play.Run("tap btnShare");
		// During the share the close and face buttons are hidden; they return once the image has
		// been written and shared.
		Assert.Null(Play.Find("AlbumDetailWindow/btnClose"));
		Assert.Null(Play.Find("faceBtns"));
		Play.Run("wait 1");
		Assert.Contains(Host.Output, l => l.StartsWith("share: " + Constant.TWTSTRING_ALBUM1) && l.EndsWith("/image.png"));
		Assert.True(File.Exists(Play.DataPath + "/image.png"));
		Assert.NotNull(Play.Find("AlbumDetailWindow/btnClose"));
		Assert.NotNull(Play.Find("faceBtns"));
	}

	[Fact]
	public void UnlockedEndingOpensAndReplaysAndCollectedItemShowsItsDetail() {
		Play.Start();
		Play.Data.unlockEndingData[3] = true;
		Play.Data.itemCompAry[1] = true;
		Play.Run("open AlbumWindow");
		// The unlocked ending and the collected item show their own sprites; locked ones show the
		// _s placeholder.
		Assert.Equal("album_photo_ed03", Sprite("btnEnding_3"));
		Assert.Equal("album_photo_ed04_s", Sprite("btnEnding_4"));
		Assert.Equal("item_rod", Sprite("btnItem_1"));
		Assert.Equal("album_item_s", Sprite("btnItem_0"));

		Play.Run("tap btnEnding_4", "tap btnItem_0");
		// Locked entries open no popup.
		Assert.Equal(0, Play.Find("ui_popup_place").transform.childCount);

		Play.Run("tap btnEnding_3");
		Assert.Equal("ED_03", Sprite("AlbumEndingDetailWindow/spriteEnding"));
		Assert.Equal(Constant.ENDING_NAME[3], Play.Find("AlbumEndingDetailWindow/title").GetComponent<Text>().text);
		Play.Run("tap btnReplay");
		Text page = Play.Find("AlbumEndingReplay/endingText").GetComponent<Text>();
		Assert.Equal("ED_03", Sprite("AlbumEndingReplay/endingBg"));
		Assert.Equal("月日は流れ、娘は大人になった。", page.text);
		// Each tap on the replay turns a page; after two more taps the replay closes.
		Play.Run("tap AlbumEndingReplay");
		Assert.Equal("娘は吟遊詩人として生きていくことにした。", page.text);
		Play.Run("tap AlbumEndingReplay", "tap AlbumEndingReplay");
		Assert.Null(Play.Find("AlbumEndingReplay"));
		Play.Run("tap AlbumEndingDetailWindow/btnClose", "tap btnItem_1");
		Assert.Equal("item_rod", Sprite("AlbumItemDetailWindow/icon"));
		Assert.Equal("魔法の杖", Play.Find("AlbumItemDetailWindow/itemName").GetComponent<Text>().text);
		Assert.Equal("知力が上がる杖", Play.Find("AlbumItemDetailWindow/description").GetComponent<Text>().text);
		Play.Run("tap AlbumItemDetailWindow/btnClose");
		Assert.Null(Play.Find("AlbumItemDetailWindow"));
	}
}
