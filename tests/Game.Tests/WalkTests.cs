/*
 * Checks the guide's walk between points by day and by night: how the maiden turns for each story,
 * which puzzle each point opens, how a restart resumes the saved point, and how crystals are
 * collected. Progress is read from the saved NavPointOn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkTests : GameTest
{
	/// <summary>
	/// Reads the maiden's turn about the vertical axis, which the stub keeps between 0 and 360.
	/// </summary>
	private static float Turn => Find("Maiden").transform.rotation.eulerAngles.y;

	[Fact]
	public void TheDayWalkTurnsForItsStoriesAndMapsPointsToPuzzles()
	{
		StartDayWalk();
		PlayUntil(() => GUIDialogScript.storyPart == 6);
		Assert.Equal(1, PlayerPrefs.GetInt("NavPointOn"));
		// By part 6 the walk stands at point 1 with the maiden turned to 125 degrees and the music
		// button shown.
		Assert.Equal(125f, Turn, 3);
		Assert.NotNull(Find("MusicButton"));
		Assert.Null(Find("StartWizard"));
		PlayUntil(() => PlayerPrefs.GetInt("NavPointOn") == 2);
		Assert.NotNull(Find("VanishEffect(Clone)"));
		// Reaching point 2 wins a puzzle and turns the maiden back to 0 degrees.
		Assert.Equal(0f, Turn, 3);
		// Point 8 passes on; point 9 opens puzzle 8, whose layout holds 36 tiles.
		PlayUntil(() => PlayerPrefs.GetInt("NavPointOn") == 9 && TileCount > 0);
		// Point 9's puzzle lays out 36 tiles.
		Assert.Equal(36, TileCount);
	}

	[Fact]
	public void ARestartResumesTheSavedDayPoint()
	{
		PlayerPrefs.SetInt("NavPointOn", 20);
		PlayerPrefs.Save();
		StartDayWalk();
		PlayUntil(() => GUIDialogScript.storyPart == 8, 5);
		Assert.Null(Find("Target19"));
		// Resuming at point 20, the earlier target is gone and the guide starts at (40, 0, 0).
		Assert.Equal(new Vector3(40, 0, 0), Find("Guide").transform.position);
		Do("click AdvanceStoryButton", "wait 0.5");
		// The puzzle there lays out 20 tiles.
		Assert.Equal(20, TileCount);
	}

	[Fact]
	public void ARestartResumesTheNightAndItsLastPointThenTheHappyEnd()
	{
		PlayerPrefs.SetInt("DayOrNight", 1);
		PlayerPrefs.SetInt("NavPointOn", 39);
		PlayerPrefs.Save();
		Program.Start("startGame");
		Do("wait 1", "click PlayButton");
		PlayUntil(() => GUIDialogScriptNight.storyPart == 4, 30);
		Assert.Equal(40, PlayerPrefs.GetInt("NavPointOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("DayOrNight"));
		// From the saved night point 39 the walk reaches point 40, stays in the night and turns
		// the maiden to 235 degrees.
		Assert.Equal(235f, Turn, 3);
	}

	[Fact]
	public void WithoutAnIdleClipTheNightWalkGoesOnWithoutAnimations()
	{
		GameGUI.started = true;
		Program.Start("NightScene");
		Find("Guide").GetComponent<NighttimeNavigateScript>().idleAnimation = null;
		Do("wait 1", "click PlayButton", "click AdvanceStoryButton");
		PlayUntil(() => PlayerPrefs.GetInt("NavPointOn") == 2, 30);
		// Without an idle clip the walk still reaches point 2 and logs that animations are off.
		Assert.Contains("[log] No idle animation found. Turning off animations.", Out);
	}

	[Fact]
	public void TheGuideCollectsTheCrystalsItTouches()
	{
		StartDayWalk();
		// Two crystals are picked, the first found and the last listed, so one can be collected
		// while the other keeps turning.
		GameObject first = Find("Crystal"), second = Engine.Objects.Last(o => o.name == "Crystal");
		PlayUntil(() => Out.Contains("[audio] Collection"));
		Assert.False(first.activeSelf);
		Do("wait 0.1");
		// The touched crystal is hidden at once and destroyed within 0.1 s, after which it equals
		// null.
		Assert.True(first == null);
		Assert.NotEqual(0f, second.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void CrystalsDoNotSpinInTheWhiteBoardVersion()
	{
		GamePlay.otherversion = OtherVersion.WhiteBoard;
		Open("MainScene");
		Do("wait 1");
		// In this version the crystal is still at 0 degrees after 1 s.
		Assert.Equal(0f, Find("Crystal").transform.rotation.eulerAngles.y);
	}
}
