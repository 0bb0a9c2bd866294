// Stand-in for the Play Games sign-in and achievements service: no server is reached. It keeps the
// player's sign-in, achievement steps and unlocks and each leaderboard's best score in memory, and
// prints its screens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		private bool signedIn;
		private readonly SortedDictionary<string, int> steps = new SortedDictionary<string, int>();
		private readonly SortedSet<string> unlocked = new SortedSet<string>();
		private readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate()
		{
			Social.Active = instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		/// <summary>
		/// Sign-in always succeeds and calls back true at once in this stub, unlike Play Games,
		/// where sign-in can fail.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Engine.Log("Play Games: signed in");
			callback(true);
		}

		public void SignOut()
		{
			signedIn = false;
			Engine.Log("Play Games: signed out");
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			int done;
			this.steps.TryGetValue(achievementID, out done);
			this.steps[achievementID] = done + steps;
			callback(true);
		}

		// Progress 100 unlocks.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100 && unlocked.Add(achievementID)) {
				Engine.Log("Play Games: achievement unlocked " + achievementID);
			}
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long kept;
			if (!best.TryGetValue(board, out kept) || score > kept) {
				best[board] = score;
			}
			Engine.Log("Play Games: score " + score + " posted to " + board);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Engine.Log("Play Games achievements:");
			foreach (KeyValuePair<string, int> achievement in steps) {
				Engine.Log("  " + achievement.Key + ": " + achievement.Value + " steps");
			}
			foreach (string achievement in unlocked) {
				Engine.Log("  " + achievement + ": unlocked");
			}
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Engine.Log("Play Games leaderboard " + board + ": best " + (best.TryGetValue(board, out score) ? score.ToString() : "none"));
		}
	}
}
