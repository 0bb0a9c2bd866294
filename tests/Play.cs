using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// What the stand-ins print while the action runs.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Starts the program as the README says; the size is WIDTHxHEIGHT.
	public static string Menu(string size = "1280x720")
	{
		Engine.quit = false;
		return Output(() => Program.Start(size));
	}

	// Typed commands, as a player enters them.
	public static string Do(params string[] commands)
	{
		return Output(() => {
			foreach (string command in commands) {
				Program.Execute(command);
			}
		});
	}

	// Play from a new menu. In a safe game the cart stands between the stone lanes, at x -10.
	public static string Game(bool safe)
	{
		string shown = Menu() + Do("click 640 324", "wait 10");
		Assert.Equal("FirstScene", Engine.scene);
		if (safe) {
			Car.position = new Vector3(-10, 0, Car.position.z);
		}
		return shown;
	}

	// Frames until the condition holds, at most `most`; returns what the stand-ins printed.
	public static string Until(Func<bool> condition, int most = 3000)
	{
		return Output(() => {
			for (int i = 0; i < most && !condition(); i++) {
				Engine.Frame();
			}
		});
	}

	public static Transform Car { get { return GameObject.Find("Car").transform; } }

	public static Transform Road(string name)
	{
		return GameObject.Find(name).transform;
	}

	// Puts a life or boost on a road, at its lane x and its place z along the road.
	public static GameObject Place(string road, string item, float x, float z)
	{
		Transform thing = Road(road).FindChild(item);
		thing.localPosition = new Vector3(x, 0, z);
		thing.gameObject.SetActive(true);
		return thing.gameObject;
	}

	// All seven stones of a road: the cart at x 0 meets Stone03.
	public static void Wall(string road)
	{
		for (int lane = 0; lane < 7; lane++) {
			Road(road).FindChild("Stone0" + lane).gameObject.SetActive(true);
		}
	}

	public static bool Drawn(string item)
	{
		return Engine.gui.Any(line => line.StartsWith(item));
	}

	public static void SignIn(bool signedIn)
	{
		if (MainMenu.Authenticated != signedIn) {
			Output(() => {
				if (signedIn) {
					MainMenu.Authenticate(null);
				} else {
					((PlayGamesPlatform)Social.Active).SignOut();
				}
			});
		}
	}

	// The Play Games achievements screen: an id's steps, or -1 once it is unlocked.
	public static Dictionary<string, int> Achievements()
	{
		PlayGamesPlatform.Activate();
		return Output(Social.ShowAchievementsUI).Split('\n').Skip(1).Where(line => line.Contains(": "))
			.Select(line => line.Trim().Split(": "))
			.ToDictionary(part => part[0], part => part[1] == "unlocked" ? -1 : int.Parse(part[1].Split(' ')[0]));
	}

	public static int Steps(this Dictionary<string, int> achievements, string id)
	{
		int steps;
		return achievements.TryGetValue(id, out steps) ? steps : 0;
	}
}
