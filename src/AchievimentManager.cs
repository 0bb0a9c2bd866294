/*
 * Reports progress to Google Play Games achievements from game events. Every report is skipped
 * unless MainMenu.Authenticated is true. The one- and two-argument overloads pass a callback that
 * ignores the result. Played time and incremental score are kept as remainders in PlayerPrefs, so
 * only whole minutes and whole groups of five points are sent, and the rest carries over to the
 * next call. Score thresholds, stone-collision counts and per-event counters map onto fixed sets
 * of GameIds.Achievements IDs.
 */
using UnityEngine;
using GooglePlayGames;

public class AchievimentManager : MonoBehaviour
{
	public static void IncrementalAchieviment(string achievimentID, int value)
	{
		IncrementalAchieviment(achievimentID, value, delegate (bool success) {
			return;
		});
	}

	public static void IncrementalAchieviment(string achievimentID, int value, System.Action<bool> callBackFunction)
	{
		// When the player is not signed in, the increment is dropped rather than queued.
		// Social.Active is cast to PlayGamesPlatform to reach IncrementAchievement.
		if (MainMenu.Authenticated) {
			((PlayGamesPlatform) Social.Active).IncrementAchievement(achievimentID, value, callBackFunction);
		}
	}

	public static void UnlockingAchievement(string achievimentID)
	{
		UnlockingAchievement(achievimentID, delegate (bool success) {
			return;
		});
	}
	
	public static void UnlockingAchievement(string achievimentID, System.Action<bool> callBackFunction)
	{
		if (MainMenu.Authenticated) {
			// A progress of 100 unlocks the achievement in a single report.
			Social.ReportProgress(achievimentID, 100.0f, callBackFunction);
		}
	} 

	/// <summary>
	/// The value is split into whole minutes by dividing by 60. Example: stored 50 plus 75 gives
	/// 125, which reports 2 minutes and keeps 5.
	/// </summary>
	public static void IncreasePlayedTime(float playedTimeInSeconds)
	{
		float totalPlayedTime = PlayerPrefs.GetFloat (GameIds.AchievementsPlayerPrefs.PLAYED_TIME) + playedTimeInSeconds;

		int totalMinutes = (int)(totalPlayedTime/60);
		float leftoverTime = totalPlayedTime - (totalMinutes * 60) ;

		// The same whole-minute count is added to each of the three tiers, so they advance
		// together. A count of 0 still triggers the calls.
		IncrementalAchieviment(GameIds.Achievements.MARCOS_INICIANTE, totalMinutes);
		IncrementalAchieviment(GameIds.Achievements.MARCOS_EXPERIENTE, totalMinutes);
		IncrementalAchieviment(GameIds.Achievements.MARCOS_VEIO, totalMinutes);

		// Only the sub-minute remainder is written back, so for non-negative totals the stored
		// value stays in [0, 60).
		PlayerPrefs.SetFloat (GameIds.AchievementsPlayerPrefs.PLAYED_TIME, leftoverTime);
	}

	public static void IncreasePlayerPoints(int points)
	{
		// The checks are independent, so a score of 800 unlocks both the 300 and the 750
		// achievement in one call. GlobalValues.Update calls this once a second with the running
		// score, so the same unlocks are sent again each time.
		if (points >= 300) {
			UnlockingAchievement(GameIds.Achievements.TACALE_PONTO);
		}
		if (points >= 750) {
			UnlockingAchievement(GameIds.Achievements.TACALE_PONTO_2x);
		}
		if (points >= 1500) {
			UnlockingAchievement(GameIds.Achievements.TACALE_PONTO_3x);
		}
	}

	public static void IncreaseIncrementalPlayerPoints(int points)
	{

		int totalPoints = PlayerPrefs.GetInt (GameIds.AchievementsPlayerPrefs.PLAYER_SCORE) + points;

		// Example: a stored 3 plus 9 new points gives 12, so 2 units of five are reported and 2 is
		// kept.
		int totalUnitsOfFive = totalPoints / 5;
		PlayerPrefs.SetInt (GameIds.AchievementsPlayerPrefs.PLAYER_SCORE, totalPoints % 5);

		IncrementalAchieviment(GameIds.Achievements.FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS, totalUnitsOfFive);
		IncrementalAchieviment(GameIds.Achievements.FAZ_MAIS_PONTO_MARCOS, totalUnitsOfFive);
		IncrementalAchieviment(GameIds.Achievements.MAZAH_QUE_PONTARADA_MARCO_VEIO, totalUnitsOfFive);
	}

	public static void VerifyLifeAchievements()
	{
		// Adds one to each of the three counters on every call, with no condition.
		IncrementalAchieviment(GameIds.Achievements.MARCOS_PERSISTENCE, 1);
		IncrementalAchieviment(GameIds.Achievements.MARCOS_SOBREVIVENTE, 1);
		IncrementalAchieviment(GameIds.Achievements.MARCOS_IMORTAL, 1); 
	}

	public static void VerifyFasterAchievements()
	{
		IncrementalAchieviment(GameIds.Achievements.EMPURRA_COM_O_PE, 1);
		IncrementalAchieviment(GameIds.Achievements.DESCENDO_MAIS_RAPIDO, 1);
		IncrementalAchieviment(GameIds.Achievements.LOUCURA_MARCOS, 1); 
	}

	public static void VerifyCollisionStones()
	{
		// Exact equality means each of these one-time unlocks is sent only on a call where the
		// count is exactly 5, 10 or 15.
		if (GlobalValues.collisionStones 	== 5)
		{
			UnlockingAchievement(GameIds.Achievements.CONTINUA_MARCOS);
		} else if (GlobalValues.collisionStones == 10) {
			UnlockingAchievement(GameIds.Achievements.NAO_DESISTE_MARCOS);
		} else if (GlobalValues.collisionStones == 15) {
			UnlockingAchievement(GameIds.Achievements.NAO_DEIXA_ACABA_MARCOS);
		}
		

		// These increments run on every call, whatever the count.
		IncrementalAchieviment (GameIds.Achievements.MARCOS_RESISTENTE, 1);
		IncrementalAchieviment (GameIds.Achievements.MARCOS_DURAO, 1);
		IncrementalAchieviment (GameIds.Achievements.MARCOS_INVENSIVEL, 1); 
	}
}
