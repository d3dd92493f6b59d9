/*
 * Follows the story through the title, the day dialogue and the night: which scene a start opens,
 * how the play button answers presses, how the dialogue is laid out on the screen, and how the
 * night ends with the home button. Saved values are read through PlayerPrefs, where DayOrNight 1
 * means the night and NavPointOn holds the walk's point.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	[Fact]
	public void TheStartOpensTheSavedStage()
	{
		Program.Start("startGame");
		Do("wait 1");
		Assert.True(GameGUI.started);
		Assert.Contains("[audio] gamemusic1", Out);
		// With nothing saved, the start opens the day scene after the first music track begins.
		Assert.EndsWith("[scene] MainScene\n", Out);
		PlayerPrefs.SetInt("DayOrNight", 1);
		PlayerPrefs.Save();
		Program.Start("startGame");
		Do("wait 1");
		// A saved DayOrNight of 1 makes the next start open the night scene.
		Assert.EndsWith("[scene] NightScene\n", Out);
	}

	[Fact]
	public void AStageOpenedBeforeTheStartGoesToTheStartFirst()
	{
		Program.Start("MainScene");
		Do("wait 1");
		// A stage opened first goes to the start scene, which plays the music and then opens the
		// stage again.
		Assert.Contains("[scene] MainScene\n[scene] startGame\n[audio] gamemusic1\n[scene] MainScene", Out);
	}

	[Fact]
	public void ThePlayButtonPulsesAndAClickStartsTheDayStory()
	{
		Open("MainScene");
		Vector3 scale = Find("PlayButton").transform.localScale;
		Do("wait 0.1");
		// In 0.1 s the play button's scale has changed, so it pulses on its own.
		Assert.NotEqual(scale, Find("PlayButton").transform.localScale);
		Do("click PlayButton", "wait 0.1");
		Assert.Equal(1, GUIDialogScript.storyPart);
		Assert.NotNull(Find("AdvanceStoryButton"));
		// The click starts story part 1, shows the advance button and removes the title.
		Assert.Null(Find("Title"));
	}

	[Fact]
	public void APressThatLeavesThePlayButtonStartsNothing()
	{
		Open("MainScene");
		Do("down PlayButton", "exit PlayButton", "up PlayButton");
		// Pressing, leaving and then releasing the button starts nothing and keeps the title.
		Assert.Equal(0, GUIDialogScript.storyPart);
		Assert.NotNull(Find("Title"));
	}

	[Fact]
	public void ALongPressOnThePlayButtonResetsTheSavedPointFirst()
	{
		Open("MainScene");
		PlayerPrefs.SetInt("NavPointOn", 7);
		// Holding for more than 5 s resets NavPointOn to 0, and the story still starts on release.
		Do("down PlayButton", "wait 5.1", "up PlayButton");
		Assert.Equal(0, PlayerPrefs.GetInt("NavPointOn", -1));
		Assert.Equal(1, GUIDialogScript.storyPart);
	}

	[Fact]
	public void TheDayDialogueIsSizedFromTheScreenHeight()
	{
		Open("MainScene");
		GUIDialogScript.storyPart = 16;
		// At 1000x800 the dialogue window keeps 60 pixels on each side (60 + 880 + 60 = 1000),
		// with the speaker's name in a box above it.
		Do("screen 1000 800", "look");
		Assert.Contains("Box \"MAIDEN\" 380,438 240x39\nWindow \"\" 60,462 880x348\nLabel \"At the mid hour of night, when stars are weeping, I fly\" 60,462 880x38", Out);
		// A later line of the same part is drawn 150 pixels lower, at 612.
		Assert.Contains("Label \"  And tell me our love is remembered, even in the sky.\" 60,612 880x38", Out);
	}

	[Fact]
	public void TheAdvanceButtonMovesTheStoryOnAndKeepsToTheRightEdge()
	{
		Open("MainScene");
		Do("click PlayButton", "click AdvanceStoryButton", "screen 1500 800");
		Assert.Equal(2, GUIDialogScript.storyPart);
		Camera camera = Find("Main Camera").GetComponent<Camera>();
		// On a 1500 pixel wide screen the advance button sits at 1400, 100 from the right edge.
		Assert.Equal(1400f, camera.WorldToScreenPoint(Find("AdvanceStoryButton").transform.position).x, 3);
	}

	[Fact]
	public void TheLastDayPartGoesToTheNightWithItsTitleSkipped()
	{
		Open("MainScene");
		Do("click PlayButton");
		// Part 16 is the last day part, so the next advance goes to the night.
		GUIDialogScript.storyPart = 16;
		Do("click AdvanceStoryButton", "wait 1");
		Assert.Contains("[scene] NightScene", Out);
		Assert.Equal(1, PlayerPrefs.GetInt("DayOrNight"));
		Assert.Equal(1, GUIDialogScriptNight.storyPart);
		Assert.NotNull(Find("AdvanceStoryButton"));
		// The night opens at its part 1 with the title skipped, and DayOrNight is saved as 1.
		Assert.Null(Find("Title"));
	}

	[Fact]
	public void TheNightTitleStartsTheNightStoryOnAClick()
	{
		Open("NightScene");
		// Opened on its own, the night shows its title and no advance button until play is
		// clicked.
		Assert.Null(Find("AdvanceStoryButton"));
		Do("click PlayButton", "wait 0.1");
		Assert.Equal(1, GUIDialogScriptNight.storyPart);
		Assert.NotNull(Find("AdvanceStoryButton"));
	}

	[Fact]
	public void ALongPressOnTheNightTitleResetsProgressAndGoesToTheDay()
	{
		Open("NightScene");
		PlayerPrefs.SetInt("DayOrNight", 1);
		Do("down PlayButton", "wait 5.1", "up PlayButton", "wait 1");
		// A long press on the night title sets DayOrNight back to 0 and opens the day scene.
		Assert.Equal(0, PlayerPrefs.GetInt("DayOrNight", -1));
		Assert.EndsWith("[scene] MainScene\n", Out);
	}

	[Fact]
	public void TheNightDialogueEndsWithTheEnd()
	{
		Open("NightScene");
		GUIDialogScriptNight.storyPart = 5;
		Do("look");
		Assert.Contains("Label \"  It is this, it is this.\"", Out);
		GUIDialogScriptNight.storyPart = 6;
		Do("look");
		// Part 6 shows only the closing "The End" box, 230 wide at 397,19.
		Assert.Contains("Box \"The End\" 397,19 230x38", Out);
	}

	[Fact]
	public void TheNightStoryWalksSolvesAndEndsWithTheHomeButton()
	{
		Open("NightScene");
		Do("click PlayButton", "click AdvanceStoryButton", "click AdvanceStoryButton", "wait 3");
		// After two advances and 3 s the guide has left x = -4, so the night walk has begun.
		Assert.NotEqual(-4f, Find("Guide").transform.position.x);
		PlayUntil(() => GUIDialogScriptNight.storyPart == 3);
		Do("click AdvanceStoryButton", "wait 1");
		// The puzzle after night part 3 lays out 28 tiles.
		Assert.Equal(28, TileCount);
		Find("Guide").GetComponent<NighttimeNavigateScript>().startStory(5);
		Do("click AdvanceStoryButton");
		Assert.Equal(6, GUIDialogScriptNight.storyPart);
		Assert.Null(Find("MusicButton"));
		Assert.Null(Find("AdvanceStoryButton"));
		// Moving from part 5 to 6 removes the music and advance buttons and shows the home button.
		Assert.NotNull(Find("HomeButton"));
	}

	[Fact]
	public void TheHomeButtonResetsProgressAndGoesToTheDay()
	{
		// With the title skipped, the night opens straight into its story.
		PlayButtonNight.skipTitle = true;
		Open("NightScene");
		GUIDialogScriptNight.storyPart = 5;
		Do("click AdvanceStoryButton", "click HomeButton", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("NavPointOn", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("DayOrNight", -1));
		// The home button resets both NavPointOn and DayOrNight to 0 and opens the day scene.
		Assert.EndsWith("[scene] MainScene\n", Out);
	}

	[Fact]
	public void MoreGamesOpensTheGamesPage()
	{
		Open("MainScene");
		Do("click MoreGames");
		// The button sound plays before the games page opens.
		Assert.Contains("[audio] button\n[url] http://www.gamestudio.example/index.php/products/win8apps", Out);
	}
}
