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
