/*
 * Main builds the level named by the first argument, then reads standard input line by line,
 * passing each command to Execute until input runs out or the level ends; how it ended decides the
 * last line printed. Execute maps each command onto the joystick, the fire button, Input keys or
 * Level.Run, which is the only place game time advances.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds level C, F or B and plays it from typed commands, one a line (see README.md).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// The invariant culture makes float parsing and printed numbers use a dot, whatever the
		// machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Level level;
		try
		{
			// Any argument that is not a single character falls back to C; a single wrong letter
			// throws.
			level = new Level(args.Length > 0 && args[0].Length == 1 ? args[0][0] : 'C');
		}
		catch (ArgumentException)
		{
			Console.WriteLine("usage: play C|F|B  (commands on standard input)");
			return 2;
		}
		string line;
		while (!level.Ended && (line = Console.ReadLine()) != null)
		{
			// Text after # is dropped, so a line may carry a comment.
			string command = line.Split('#')[0].Trim();
			if (command.Length > 0 && !Execute(level, command.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine($"? {command} (commands: stick X Y, fire on|off, key K on|off, shake, wait S, show, objects)");
		}
		if (EngineLoop.LoadedLevel != null) Console.WriteLine("level " + EngineLoop.LoadedLevel);
		else if (EngineLoop.QuitRequested) Console.WriteLine("quit");
		else Console.WriteLine(level.Status());
		return 0;
	}

	static bool Execute(Level level, string[] words)
	{
		float x = 0, y = 0;
		// On and off are read from the last word; each case checks the word count itself.
		bool on = words.Length > 1 && words[words.Length - 1] == "on";
		bool onOff = words.Length > 1 && (on || words[words.Length - 1] == "off");
		switch (words[0])
		{
			case "stick" when words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y):
				level.Joystick.JoystickAxis = new Vector2(Mathf.Clamp(x, -1, 1), Mathf.Clamp(y, -1, 1));
				return true;
			case "fire" when words.Length == 2 && onOff:
				if (on) level.FireButton.Press(); else level.FireButton.Release();
				return true;
			case "key" when words.Length == 3 && onOff:
				Input.SetKey(words[1], on);
				return true;
			case "shake" when words.Length == 1:
				// Adds (2, 2, 0) to the acceleration for one 1/60 s frame, then puts it back.
				Vector3 rest = Input.acceleration;
				Input.acceleration = rest + new Vector3(2, 2, 0);
				level.Run(EngineLoop.Step);
				Input.acceleration = rest;
				return true;
			case "wait" when words.Length == 2 && float.TryParse(words[1], out x) && x >= 0:
				level.Run(x);
				return true;
			case "show" when words.Length == 1:
				Console.WriteLine(level.Status());
				return true;
			case "objects" when words.Length == 1:
				foreach (string o in level.Objects()) Console.WriteLine(o);
				return true;
		}
		return false;
	}
}
