using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tile puzzle: find the tiles that are the same, match them up to win the game. Two free tiles
/// of one face picked in turn are removed; an empty board sets showWin.
/// </summary>
public class GameGUI : MonoBehaviour
{
	private class Tile
	{
		public int layer, row, column, face;
	}

	public static GameGUI gameGui;

	/// <summary>
	/// Set when the board is cleared; the walk scripts clear it again.
	/// </summary>
	public static bool showWin = false;

	public static bool started = false;

	public static bool isFree = false;

	public GameObject vanishEffect;

	/// <summary>
	/// Layer grids, bottom layer first, an x for each tile. Puzzle n takes layout (n - 1) % 4; none
	/// holds more than 36 tiles.
	/// </summary>
	private static readonly string[][][] layouts =
	{
		new[] { new[] { "xxxx", "xxxx", "xxxx" } },
		new[] { new[] { "xxxx", "xxxx", "xxxx", "xxxx" }, new[] { "....", "xx..", "xx..", "...." } },
		new[] { new[] { "xxxxxx", "xxxxxx", "xxxxxx", "xxxxxx" }, new[] { "......", "..xx..", "..xx..", "......" } },
		new[] { new[] { "xxxxxx", "xxxxxx", "xxxxxx", "xxxxxx" }, new[] { "......", ".xxxx.", ".xxxx.", "......" }, new[] { "......", "..xx..", "..xx..", "......" } }
	};

	private List<Tile> tiles;
	private Tile picked;
	private System.Random random;
	private int rows, columns;

	void Awake()
	{
		gameGui = this;
	}

	public void loadPuzzle(int puzzle)
	{
		string[][] layout = layouts[(puzzle - 1) % layouts.Length];
		rows = layout[0].Length;
		columns = layout[0][0].Length;
		tiles = new List<Tile>();
		for(int layer = 0; layer < layout.Length; layer++)
			for(int row = 0; row < rows; row++)
				for(int column = 0; column < columns; column++)
					if(layout[layer][row][column] == 'x')
						tiles.Add(new Tile { layer = layer, row = row, column = column });
		// Faces come in pairs, nine faces in turn, dealt from a generator seeded with the puzzle
		// number.
		List<int> faces = new List<int>();
		for(int pair = 0; pair < tiles.Count / 2; pair++)
		{
			faces.Add(pair % 9 + 1);
			faces.Add(pair % 9 + 1);
		}
		random = new System.Random(puzzle);
		deal(faces);
	}

	/// <summary>
	/// Deals the faces of the tiles left anew.
	/// </summary>
	public void reshuffleTilePositions()
	{
		if(tiles != null)
			deal(tiles.ConvertAll(t => t.face));
	}

	public void destroyPuzzleWithoutPlaying()
	{
		tiles = null;
		picked = null;
	}

	public void collectCrystal(GameObject crystal)
	{
		crystal.SetActive(false);
	}

	private void deal(List<int> faces)
	{
		for(int i = faces.Count - 1; i > 0; i--)
		{
			int j = random.Next(i + 1);
			int face = faces[i];
			faces[i] = faces[j];
			faces[j] = face;
		}
		for(int i = 0; i < tiles.Count; i++)
			tiles[i].face = faces[i];
		picked = null;
	}

	private bool at(int layer, int row, int column)
	{
		return tiles.Exists(t => t.layer == layer && t.row == row && t.column == column);
	}

	/// <summary>
	/// A free tile has no tile on it and is not held on both its left and its right.
	/// </summary>
	private bool isTileFree(Tile tile)
	{
		return !at(tile.layer + 1, tile.row, tile.column)
			&& !(at(tile.layer, tile.row, tile.column - 1) && at(tile.layer, tile.row, tile.column + 1));
	}

	private void pick(Tile tile)
	{
		if(picked == null || picked == tile)
		{
			picked = picked == tile ? null : tile;
		}
		else if(picked.face == tile.face)
		{
			tiles.Remove(picked);
			tiles.Remove(tile);
			picked = null;
			if(tiles.Count == 0)
			{
				tiles = null;
				showWin = true;
			}
		}
		else
		{
			picked = tile;
		}
	}

	void OnGUI()
	{
		if(tiles == null)
			return;
		// Tiles are sized from the screen height like the dialogues; each layer sits a tenth of a
		// tile up and to the left of the one below.
		float height = Screen.height / 10f;
		float width = height * 0.75f;
		float left = Screen.width / 2 - columns * width / 2;
		float top = Screen.height / 2 - rows * height / 2;
		// Blocked tiles are drawn first, then the free ones, which take the taps.
		foreach(bool free in new[] { false, true })
		{
			foreach(Tile tile in tiles.ToArray())
			{
				if(isTileFree(tile) != free)
					continue;
				Rect rect = new Rect(left + tile.column * width - tile.layer * height / 10f, top + tile.row * height - tile.layer * height / 10f, width, height);
				if(!free)
					GUI.Box(rect, tile.face.ToString());
				else if(tile == picked ? GUI.Button(rect, tile.face.ToString(), "picked") : GUI.Button(rect, tile.face.ToString()))
				{
					pick(tile);
					return;
				}
			}
		}
	}
}
