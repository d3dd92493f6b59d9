/*
 * Checks sound and music: clips play unless muted, the four music tracks follow one another, and
 * the music button mutes both and saves that for the next start.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void SoundsPlayTheirClipUnlessMuted()
	{
		Program.Start("startGame");
		SoundEffect.Play(Sound.Collection);
		Assert.Contains("[audio] Collection", Out);
		SoundEffect.isMute = true;
		SoundEffect.Play(Sound.button);
		// Once muted, playing a sound prints nothing.
		Assert.DoesNotContain("[audio] button", Out);
	}

	[Fact]
	public void TheMusicPlaysItsFourTracksInTurn()
	{
		Program.Start("startGame");
		Do("wait 250");
		// In 250 s the tracks run 1 to 4 and come back to 1; the main scene opens while the first
		// track plays.
		Assert.Contains("[audio] gamemusic1\n[scene] MainScene\n[audio] gamemusic2\n[audio] gamemusic3\n[audio] gamemusic4\n[audio] gamemusic1", Out);
	}

	[Fact]
	public void TheMusicButtonMutesMusicAndSoundsAndTheNextStartKeepsIt()
	{
		StartDayWalk();
		PlayUntil(() => Find("MusicButton") != null);
		GameObject button = Find("MusicButton");
		// The music button sits 1024 / 20, that is 51.2 pixels, from the left edge.
		Assert.Equal(1024 / 20f, Find("Main Camera").GetComponent<Camera>().WorldToScreenPoint(button.transform.position).x, 3);
		Do("click MusicButton");
		Assert.Equal("MusicOff", button.GetComponent<MeshFilter>().mesh.name);
		Assert.False(Find("MusicEffect").GetComponent<AudioSource>().isPlaying);
		// While muted, both MusicOn and SoundOn hold 1.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		// Clearing the flags leaves only the saved values to carry the mute into the next start.
		MusicEffect.isMute = SoundEffect.isMute = false;
		Program.Start("startGame");
		int before = Out.Length;
		Do("wait 1", "click PlayButton");
		// Nothing plays from the restart through the play button.
		Assert.DoesNotContain("[audio]", Out.Substring(before));
		Do("click AdvanceStoryButton", "click AdvanceStoryButton", "click AdvanceStoryButton", "click AdvanceStoryButton");
		PlayUntil(() => Find("MusicButton") != null);
		Do("click MusicButton");
		// Unmuting plays the board sound, starts track 1 again and saves MusicOn as 0.
		Assert.Contains("[audio] boardSnap\n[audio] gamemusic1", Out.Substring(before));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", -1));
	}
}
