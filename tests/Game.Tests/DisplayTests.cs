/*
 * Checks what the Windows7 version draws and does: the exit prompt that Escape opens over a loaded
 * puzzle, its screen and camera setup at start, and the dark fade before a scene change. Each test
 * drives the game through the commands of GameTest and reads the drawn lines or the printed
 * output.
 */
using UnityEngine;
using Xunit;

public class DisplayTests : GameTest
{
	[Fact]
	public void EscapeShowsTheExitPromptWhichKeepsClicksFromTheBoard()
	{
		GamePlay.otherversion = OtherVersion.Windows7;
		Open("MainScene");
		GameGUI.gameGui.loadPuzzle(1);
		Do("key Escape", "look");
		// The prompt draws a blank backdrop, then back and confirm buttons 118 pixels square, then
		// a transparent button over the whole 1920x1080 screen.
		Assert.Contains("Texture \"Blank\" 0,0 1920x1080\nButton \"\" 693,538 118x118 [back_button]\nButton \"\" 1115,538 118x118 [confirm_button]\nButton \"\" 0,0 1920x1080 [trans_button]", Out);
		Tap(Tiles("Button")[0]);
		// The tap landed on a free tile, yet nothing is left marked as picked while the prompt is
		// open.
		Assert.DoesNotContain(Engine.Drawn, l => l.EndsWith("[picked]"));
		// 750,600 lies inside the back button (693 to 811 across, 538 to 656 down), which closes
		// the prompt.
		Do("tap 750 600");
		Assert.DoesNotContain(Engine.Drawn, l => l.Contains("[back_button]"));
		// The first Escape opens the prompt again and the second closes it.
		Do("key Escape", "key Escape");
		Assert.DoesNotContain(Engine.Drawn, l => l.Contains("[back_button]"));
		// 1170,600 lies inside the confirm button (1115 to 1233 across), so the game quits.
		Do("key Escape", "tap 1170 600");
		Assert.EndsWith("[quit]\n", Out);
	}

	[Fact]
	public void TheWindows7VersionTakesTheWidestScreenAndDropsTheCameraEffects()
	{
		GamePlay.otherversion = OtherVersion.Windows7;
		Open("MainScene");
		// 1920x1080 is the widest of the stub's three resolutions.
		Assert.Contains("[screen] 1920x1080\n[quality] 5", Out);
		GameObject camera = Find("Main Camera");
		Assert.Null(camera.GetComponent("GlowEffect"));
		Assert.Null(camera.GetComponent("AntialiasingAsPostEffect"));
		Assert.Null(camera.GetComponent("DepthOfField34"));
	}

	[Fact]
	public void AFadedSceneChangeDarkensTheScreenFirst()
	{
		Open("MainScene");
		TransitionManager.Instance.LoadScene("NightScene", true);
		Do("wait 0.3");
		// After 0.3 s a box covers the whole 1024x768 screen while the old scene still stands; the
		// new scene is loaded only by 0.6 s.
		Assert.Contains("Box \"\" 0,0 1024x768", Engine.Drawn);
		Assert.DoesNotContain("[scene] NightScene", Out);
		Do("wait 0.3");
		Assert.Contains("[scene] NightScene", Out);
	}
}
