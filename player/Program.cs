// The start: does the engine player's part. It registers the two scenes, loads MainMenuScene and runs
// frames from typed commands, one a line, printing the screen after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	private const string Usage = "commands: wait N, key A|D|Space|Escape [N], click X Y, hold X Y N, tilt X N, quit";

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "1280x720");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Execute(line);
		}
	}

	// size is WIDTHxHEIGHT in pixels.
	public static void Start(string size)
	{
		string[] part = size.Split('x');
		Screen.width = int.Parse(part[0]);
		Screen.height = int.Parse(part[1]);
		Engine.Register("MainMenuScene", Scenes.BuildMainMenuScene);
		Engine.Register("FirstScene", Scenes.BuildFirstScene);
		Engine.Load("MainMenuScene");
		Execute("wait 1");
	}

	public static void Execute(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word[0]) {
				case "wait":
					Run(Number(word[1]));
					break;
				case "key":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1], true);
					Input.SetKey(key, true);
					Run(word.Length > 2 ? Number(word[2]) : 1);
					Input.SetKey(key, false);
					break;
				case "click":
				case "hold":
					// Screen pixels count y from the top; the engine's mouse counts it from the bottom.
					Input.mousePosition = new Vector3(Number(word[1]), Screen.height - Number(word[2]), 0);
					Input.SetMouseButton(true);
					Run(word[0] == "hold" ? Number(word[3]) : 1);
					Input.SetMouseButton(false);
					break;
				case "tilt":
					Input.acceleration = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), 0, 0);
					Run(Number(word[2]));
					Input.acceleration = new Vector3(0, 0, 0);
					break;
				default:
					throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine(Usage);
			return;
		}
		Console.WriteLine("[" + Engine.scene + "]");
		foreach (string item in Engine.gui) {
			Console.WriteLine("  " + item);
		}
	}

	private static int Number(string word)
	{
		return int.Parse(word, CultureInfo.InvariantCulture);
	}

	private static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame();
		}
	}
}
