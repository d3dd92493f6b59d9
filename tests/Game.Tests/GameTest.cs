using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh engine with no saved values, through the player's scenes and commands,
/// and keeps what the engine prints.
/// </summary>
public abstract class GameTest
{
	private static readonly string prefsPath = Path.Combine(Path.GetTempPath(), $"game-tests-{Environment.ProcessId}.txt");
	private readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
		File.Delete(prefsPath);
		Console.SetOut(output);
		GUIDialogScript.storyPart = GUIDialogScriptNight.storyPart = 0;
		PlayButtonNight.skipTitle = GameGUI.started = GameGUI.showWin = MusicEffect.isMute = SoundEffect.isMute = false;
		GamePlay.otherversion = OtherVersion.normal;
	}

	protected string Out => output.ToString();

	protected static void Do(params string[] commands) => Array.ForEach(commands, Program.Execute);

	protected static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// Opens a scene as if the game had already started.
	/// </summary>
	protected static void Open(string scene)
	{
		GameGUI.started = true;
		Program.Start(scene);
		Engine.Frame();
	}

	/// <summary>
	/// The day from the start to the walk: the play button, then parts 1 to 5.
	/// </summary>
	protected static void StartDayWalk()
	{
		Program.Start("startGame");
		Do("wait 1", "click PlayButton");
		for (int part = 1; part <= 5; part++)
			Do("click AdvanceStoryButton");
	}

	protected static (string face, float x, float y)[] Tiles(string kind) => Engine.Drawn
		.Select(l => Regex.Match(l, $"^{kind} \"(\\d+)\" (-?\\d+),(-?\\d+) (\\d+)x(\\d+)"))
		.Where(m => m.Success)
		.Select(m => (m.Groups[1].Value, float.Parse(m.Groups[2].Value) + float.Parse(m.Groups[4].Value) / 2, float.Parse(m.Groups[3].Value) + float.Parse(m.Groups[5].Value) / 2))
		.ToArray();

	protected static int TileCount => Tiles("Box").Length + Tiles("Button").Length;

	protected static void Tap((string face, float x, float y) tile) => Do($"tap {tile.x} {tile.y}");

	/// <summary>
	/// Plays as a player would until done: taps a pair of one face among the free tiles of the top
	/// layer (told by their offset), so that no tile is left under its own match, or reshuffles when
	/// there is none, or moves the story on, or waits.
	/// </summary>
	protected static void PlayUntil(Func<bool> done, float seconds = 600)
	{
		float h = Screen.height / 10f;
		int Layer((string face, float x, float y) t) => (int)Math.Round(t.y % h / (h / 10)) % 10;
		for (int step = 0; !done(); step++)
		{
			Assert.True(step * Engine.FrameTime < seconds, "not done in time");
			var free = Tiles("Button");
			var top = free.Where(t => Layer(t) == Layer(free[^1])).ToArray();
			var pair = top.SelectMany((a, i) => top.Skip(i + 1).Where(b => b.face == a.face).Select(b => (a, b))).FirstOrDefault();
			if (pair != default)
			{
				Tap(pair.a);
				Tap(pair.b);
			}
			else if (free.Length > 0 && Find("RefreshButton") != null)
				Do("click RefreshButton");
			else if (Find("AdvanceStoryButton") != null && free.Length == 0)
				Do("click AdvanceStoryButton");
			else
			{
				if (free.Length > 0)
					GameGUI.gameGui.reshuffleTilePositions();
				Engine.Frame();
			}
		}
	}
}
