/*
 * Starts the main scene and checks the new girl's name, the full party list and the event window.
 */
using Xunit;

public class SceneTests {
	[Fact]
	public void MainSceneStartsWithANewGirlAndParties() {
		Play.Start();
		Play.Run("wait 1");
		Assert.Equal("娘", Play.Data.activeGirl.name);
		Assert.Equal(Constant.MAX_PARTY, Play.Data.saveAdvPartyData.partys.Count);
		Assert.NotNull(Play.Find("Set_UI/ui_front_place/EventWindow"));
	}
}
