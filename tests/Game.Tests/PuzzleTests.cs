/*
 * Checks the tile puzzle: which tiles can be picked, that only a pair of one face is removed, the
 * reshuffle button, and that the win effect shows only once every tile is gone. A Box line is a
 * tile that can't be picked and a Button line is a free one; positions are screen pixels from the
 * drawn lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	/// <summary>
	/// Returns the first word of the only drawn line holding " x,y ", so a corner must match
	/// exactly one tile; Single throws on none or several.
	/// </summary>
	private static string KindAt(string corner) => Engine.Drawn.Single(l => l.Contains($" {corner} ")).Split(' ')[0];

	[Fact]
	public void MatchingEveryPairWinsThePuzzle()
	{
		Open("MainScene");
		GameGUI.gameGui.loadPuzzle(1);
		Engine.Frame();
		// Puzzle 1 lays out 12 tiles.
		Assert.Equal(12, TileCount);
		PlayUntil(() => TileCount == 0);
		Do("wait 1");
		Assert.NotNull(Find("VanishEffect(Clone)"));
	}

	[Fact]
	public void OnlyFreeTilesAndPairsOfOneFaceAreRemoved()
	{
		Open("MainScene");
		// Puzzle 2: a 4 by 4 layer with a 2 by 2 layer on the left half of its middle rows.
		GameGUI.gameGui.loadPuzzle(2);
		Engine.Frame();
		Assert.Equal("Box", KindAt("454,230"));    // held on both its left and right
		Assert.Equal("Box", KindAt("397,307"));    // open on the left, under another tile
		Assert.Equal("Button", KindAt("397,230")); // open on the left
		Assert.Equal("Button", KindAt("389,300")); // the tile on top
		// A tap on the held tile removes nothing, so all 20 tiles (16 + 4) stay.
		Do("tap 483 269");
		Assert.Equal(20, TileCount);
		var free = Tiles("Button");
		var other = free.First(t => t.face != free[0].face);
		Tap(free[0]);
		Tap(other);
		// Two tiles of different faces are not a pair, so both stay.
		Assert.Equal(20, TileCount);
		Tap(other);
		// Tapping the same tile again drops it, leaving no tile picked.
		Assert.DoesNotContain(Engine.Drawn, l => l.EndsWith("[picked]"));
		PlayUntil(() => TileCount == 2);
		Do("wait 1");
		// With one pair still on the board there is no win, so no vanish effect yet.
		Assert.Null(Find("VanishEffect(Clone)"));
		var last = Tiles("Button");
		Tap(last[0]);
		Tap(last[1]);
		Do("wait 1");
		Assert.Equal(0, TileCount);
		Assert.NotNull(Find("VanishEffect(Clone)"));
	}

	[Fact]
	public void TheRefreshButtonReshufflesTheFacesLeftUntilTheWin()
	{
		StartDayWalk();
		PlayUntil(() => GUIDialogScript.storyPart == 6);
		Do("click AdvanceStoryButton", "wait 0.5");
		Camera camera = Find("Main Camera").GetComponent<Camera>();
		// The refresh button sits 1024 / 21, about 48.76 pixels, from the left edge.
		Assert.Equal(1024 / 21f, camera.WorldToScreenPoint(Find("RefreshButton").transform.position).x, 3);
		// Faces are joined in position order, so a reshuffle changes this string while, as the
		// next assert checks, the sorted faces stay the same.
		string Faces() => string.Join(",", Tiles("Box").Concat(Tiles("Button")).OrderBy(t => (t.x, t.y)).Select(t => t.face));
		string before = Faces();
		Do("click RefreshButton");
		Assert.NotEqual(before, Faces());
		Assert.Equal(before.Split(',').Order(), Faces().Split(',').Order());
		PlayUntil(() => TileCount == 0);
		Do("wait 0.1");
		// The refresh button goes away once the puzzle is won.
		Assert.Null(Find("RefreshButton"));
	}

	[Fact]
	public void DroppingAPuzzleClearsTheBoardWithoutAWin()
	{
		foreach (string scene in new[] { "MainScene", "NightScene" })
		{
			Open(scene);
			GameGUI.gameGui.loadPuzzle(3);
			// Dropping the puzzle in either scene removes every tile, and no vanish effect appears
			// since it is no win.
			Engine.Send(Find("Guide"), "destroyPuzzleWithoutPlaying");
			Do("wait 1");
			Assert.Equal(0, TileCount);
			Assert.Null(Find("VanishEffect(Clone)"));
		}
	}
}
