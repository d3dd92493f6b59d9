using UnityEngine;
using Xunit;

public class PlaythroughTests : GameTest
{
	[Fact]
	public void AWholeDayAndNightRunToTheEnd()
	{
		Program.Start("startGame");
		Do("wait 1");
		Do("click PlayButton");
		PlayUntil(() => GUIDialogScriptNight.storyPart == 6, 900);
		Do("click HomeButton", "wait 1");
		Assert.Contains("[scene] NightScene", Out);
	}
}
