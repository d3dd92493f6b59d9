using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player: does the engine's part for the game's scripts, reading one command a line from standard
/// input until quit or the end.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "startGame";
		// Options come in pairs, so a trailing option with no value after it is ignored rather
		// than rejected.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene")
				scene = args[i + 1];
			else if (args[i] == "--otherversion" && Enum.TryParse(args[i + 1], out OtherVersion version))
				GamePlay.otherversion = version;
			else
			{
				// An unknown option, or an --otherversion value that does not parse, ends the run
				// with exit code 2 before any scene loads.
				Console.WriteLine($"unknown option {args[i]} {args[i + 1]}");
				return 2;
			}
		}
		Start(scene);
		string line;
		// Quitting is checked before each read, so no line after a quit command runs.
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				// A failing command is logged and reading goes on with the next line.
				Console.WriteLine($"[log] {e}");
			}
		}
		// Reaching the end of input quits as well, unless a command already did.
		if (!Engine.Quitting)
			Application.Quit();
		return 0;
	}

	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// Runs one command; each runs at least one frame, and an unknown command or name says so and
	/// changes nothing.
	/// </summary>
	public static void Execute(string line)
	{
		// Runs of spaces collapse. An empty line gives command "" and lands on "unknown command".
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault() ?? "";
		string name = string.Join(" ", words.Skip(1));
		// A word that is not a number becomes NaN, which makes numeric false for the whole line.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		bool numeric = numbers.Length > 0 && !numbers.Any(float.IsNaN);
		string[] messages = command switch
		{
			"click" => new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp" },
			"down" => new[] { "OnMouseDown" },
			"up" => new[] { "OnMouseUp" },
			"exit" => new[] { "OnMouseExit" },
			_ => null
		};
		if (messages != null)
		{
			GameObject target = GameObject.Find(name);
			if (target == null)
			{
				Console.WriteLine($"no active object {name}");
				return;
			}
			foreach (string message in messages)
				Engine.Send(target, message);
			Engine.Frame();
		}
		else if (command == "tap" && numeric && numbers.Length == 2)
		{
			Engine.Tap(numbers[0], numbers[1]);
			Engine.Frame();
		}
		else if (command == "key" && Enum.TryParse(name, out KeyCode key) && key != KeyCode.None)
		{
			// Enum.TryParse also accepts a number or comma-joined names. None and names that do
			// not parse get "unknown key" instead.
			Engine.Key(key);
			Engine.Frame();
		}
		else if (command == "wait" && numeric && numbers.Length == 1)
			Engine.Run(numbers[0]);
		else if (command == "screen" && numeric && numbers.Length == 2)
		{
			// The casts truncate, so "screen 1024.9 768" sets 1024 by 768.
			Screen.SetResolution((int)numbers[0], (int)numbers[1], false);
			Engine.Frame();
		}
		else if (command == "look" && words.Length == 1)
		{
			// The frame runs first, so the listing shows the state after it.
			Engine.Frame();
			foreach (string drawn in Engine.Drawn)
				Console.WriteLine(drawn);
			Console.WriteLine("clickable: " + string.Join(", ", Engine.Objects.Where(Engine.TakesMouse).Select(o => o.name)));
		}
		else if (command == "quit" && words.Length == 1)
		{
			Engine.Frame();
			Application.Quit();
		}
		else if (command == "key")
			Console.WriteLine($"unknown key {name}");
		else
			Console.WriteLine($"unknown command {line.Trim()}");
	}
}
