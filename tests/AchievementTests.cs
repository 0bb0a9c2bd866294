/*
 * Checks how AchievimentManager turns played time and score points kept in PlayerPrefs into Play
 * Games achievement steps, reading the steps before and after through Play.Achievements. Whole
 * units are reported and only the remainder stays stored. While signed out, no call changes the
 * achievements, yet the same remainders are kept.
 */
using UnityEngine;
using Xunit;
using Ids = GameIds.Achievements;
using Prefs = GameIds.AchievementsPlayerPrefs;

public class AchievementTests
{
	[Fact]
	public void PlayedMinutesAndPointUnitsReachPlayGamesAndTheRemaindersStay()
	{
		Play.SignIn(true);
		var before = Play.Achievements();
		PlayerPrefs.SetFloat(Prefs.PLAYED_TIME, 50);
		PlayerPrefs.SetInt(Prefs.PLAYER_SCORE, 3);

		// 50 stored plus 75 gives 125, which the checks below expect as two steps on each time
		// achievement with 5 left, so one step stands for 60.
		AchievimentManager.IncreasePlayedTime(75);
		// 3 stored plus 12 gives 15, expected as three steps on each point achievement with
		// nothing left, so one step stands for 5.
		AchievimentManager.IncreaseIncrementalPlayerPoints(12);

		var after = Play.Achievements();
		Assert.Equal(5f, PlayerPrefs.GetFloat(Prefs.PLAYED_TIME), 3);
		Assert.Equal(0, PlayerPrefs.GetInt(Prefs.PLAYER_SCORE));
		foreach (string id in new[] { Ids.MARCOS_INICIANTE, Ids.MARCOS_EXPERIENTE, Ids.MARCOS_VEIO }) {
			Assert.Equal(before.Steps(id) + 2, after.Steps(id));
		}
		foreach (string id in new[] { Ids.FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS, Ids.FAZ_MAIS_PONTO_MARCOS, Ids.MAZAH_QUE_PONTARADA_MARCO_VEIO }) {
			Assert.Equal(before.Steps(id) + 3, after.Steps(id));
		}
	}

	[Fact]
	public void NothingReachesPlayGamesWhileSignedOutButTheRemaindersAreKept()
	{
		Play.SignIn(false);
		var before = Play.Achievements();
		PlayerPrefs.SetFloat(Prefs.PLAYED_TIME, 50);
		PlayerPrefs.SetInt(Prefs.PLAYER_SCORE, 3);
		GlobalValues.collisionStones = 5;

		AchievimentManager.IncreasePlayedTime(75);
		AchievimentManager.IncreaseIncrementalPlayerPoints(12);
		AchievimentManager.IncreasePlayerPoints(1500);
		AchievimentManager.VerifyLifeAchievements();
		AchievimentManager.VerifyFasterAchievements();
		AchievimentManager.VerifyCollisionStones();

		// The whole dictionary must match, so no achievement may gain a step or unlock.
		Assert.Equal(before, Play.Achievements());
		Assert.Equal(5f, PlayerPrefs.GetFloat(Prefs.PLAYED_TIME), 3);
		Assert.Equal(0, PlayerPrefs.GetInt(Prefs.PLAYER_SCORE));
	}
}
