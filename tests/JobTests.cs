/*
 * Drives the game end to end through Play's helpers, which start the menu, feed typed clicks,
 * keys, tilts and waits, and capture what the game prints. The tests then check scenes, GUI lines,
 * GlobalValues, PlayerPrefs and Play Games achievements. The engine and scripts keep static state,
 * so a test sets the sign-in, PlayerPrefs and globals it relies on before acting. Click
 * coordinates are pixels on the default 1280x720 screen unless a test passes another size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Ids = GameIds.Achievements;

// One test a job of the game, each through the scenes that player/ builds.
public class JobTests
{
	[Fact]
	public void MenuShowsTheRecordResetOncePerDevice()
	{
		// With Update_0001 at 0, the first visit shows a record of 0 despite the stored 500. The
		// second visit, with no flag reset, shows the newly stored 120, so the reset happens only
		// once.
		PlayerPrefs.SetInt("Update_0001", 0);
		PlayerPrefs.SetInt("score", 500);
		GlobalValues.playMazaMarcoVeio = false;
		Play.Menu();
		Assert.True(Play.Drawn("texture logoTexture"));
		Assert.True(Play.Drawn("label \"Record: \""));
		Assert.True(Play.Drawn("label \"0\""));

		PlayerPrefs.SetInt("score", 120);
		Play.Menu();
		Assert.True(Play.Drawn("label \"120\""));
	}

	[Fact]
	public void MenuButtonsEnlargeThenActAndShrinkWhenAnotherIsChosen()
	{
		Play.SignIn(false);
		Play.Menu();
		Transform score = GameObject.Find("ScoreButton").transform;
		float small = score.localScale.x;

		// 640 432 is the score button. After two waits it has grown but no leaderboard is shown
		// yet, so the button enlarges before it acts.
		string shown = Play.Do("click 640 432", "wait 2");
		float big = score.localScale.x;
		Assert.True(big > small);
		Assert.DoesNotContain("leaderboard", shown);
		// Later the click acts: being signed out, it signs in and then shows the leaderboard. A
		// second click shows it again.
		shown = Play.Do("wait 8");
		Assert.Contains("Play Games: signed in", shown);
		Assert.Contains("Play Games leaderboard", shown);
		Assert.Contains("Play Games leaderboard", Play.Do("click 640 432"));

		// Choosing the button at 640 540 shows achievements once and shrinks the score button
		// back.
		shown = Play.Do("click 640 540", "wait 10");
		Assert.Single(Regex.Matches(shown, "Play Games achievements:"));
		Assert.True(score.localScale.x < big);

		// 640 324 is the play button.
		Play.Do("click 640 324", "wait 10");
		Assert.Equal("FirstScene", Engine.scene);

		Play.Menu();
		// 640 648 quits; the static flag is cleared so it does not stay set.
		Assert.Contains("quit", Play.Do("click 640 648", "wait 10"));
		Assert.True(Engine.quit);
		Engine.quit = false;
	}

	[Fact]
	public void SignInButtonSignsInPostsTheRecordAndSignsOut()
	{
		Play.SignIn(false);
		// With nothing posted yet, the stored 42 is higher and gets posted once the click signs
		// in.
		MainMenu.highestPostedScore = 0;
		PlayerPrefs.SetInt("Update_0001", 1);
		PlayerPrefs.SetInt("score", 42);
		Play.Menu();

		string shown = Play.Do("click 1050 386", "wait 1");
		Assert.Contains("Play Games: signed in", shown);
		Assert.Contains("score 42 posted to " + GameIds.LEADERBOARD_HIGH_SCORE_ID, shown);
		Assert.True(Play.Drawn("button googlePlusSignOutTexture"));

		// The same button, now drawn with the sign-out texture, signs out.
		Assert.Contains("signed out", Play.Do("click 1050 386", "wait 1"));
		Assert.False(MainMenu.Authenticated);
		Assert.True(Play.Drawn("button googlePlusSignInTexture"));
	}

	[Fact]
	public void AnAdShowsOnEverySecondMenuVisit()
	{
		string first = Play.Menu();
		string second = Play.Do("click 640 324", "wait 10", "key Escape", "wait 1");
		Assert.Equal("MainMenuScene", Engine.scene);
		Assert.Contains("ads: started", first);
		Assert.Contains("ads: started", second);
		// Both visits start ads, but only one ad shows across the two.
		Assert.Single(Regex.Matches(first + second, "ad was shown"));
	}

	[Fact]
	public void SpeedRisesAndTheCartSteersTiltsAndSpinsWithinTheRoad()
	{
		Play.Game(false);
		float speed = GlobalValues.currentSpeed;
		Play.Do("wait 290");
		// Speed rises 0.025 each frame, so 290 frames add 7.25.
		Assert.Equal(speed + 0.025f * 290, GlobalValues.currentSpeed, 1);

		Transform tire = GameObject.Find("Tire").transform;
		Transform effect = GameObject.Find("CameraEffect").transform;
		float spin = tire.localEulerAngles.x;
		// Holding D moves the cart right, turns it past its original rotation, shifts the camera
		// effect right and spins the tire.
		Play.Do("key D 50");
		Assert.True(Play.Car.position.x > 0);
		Assert.True(Play.Car.localEulerAngles.y > GlobalValues.originalRotation.y);
		Assert.True(effect.localPosition.x > 0);
		Assert.True(tire.localEulerAngles.x > spin);

		float x = Play.Car.position.x;
		// A touch at 280 576 on the left steers left; a positive tilt steers right.
		Play.Do("hold 280 576 20");
		Assert.True(Play.Car.position.x < x);
		x = Play.Car.position.x;
		Play.Do("tilt 0.5 20");
		Assert.True(Play.Car.position.x > x);

		Play.Car.position = new Vector3(-12.8f, 0, Play.Car.position.z);
		// From -12.8, tilting left keeps x between -13 and -12.8, so the road edge holds the cart.
		Play.Do("tilt -0.5 30");
		Assert.InRange(Play.Car.position.x, -13f, -12.8f);

		Play.Do("wait 50");
		// With no steering, the camera effect settles back to x 0.
		Assert.Equal(0, effect.localPosition.x, 3);
	}

	[Fact]
	public void TheCameraGlidesToTheOtherViewAndBackAndSteeringKeepsItsSide()
	{
		Play.Game(false);
		// Space switches to view 2, where the camera glides to z 30 and the cart to z 15.71441.
		Play.Do("key Space", "wait 60");
		Assert.Equal(2, GlobalValues.camera);
		Transform camera = Camera.main.transform;
		Assert.Equal(30, camera.position.z, 3);
		Assert.Equal(15.71441f, Play.Car.position.z, 3);

		float x = Play.Car.position.x;
		// In view 2, D lowers x, the opposite of the first view.
		Play.Do("key D 40");
		Assert.True(Play.Car.position.x < x);

		// The button at 1238 42 returns to view 1: camera z -28, cart z -13.61489.
		Play.Do("click 1238 42", "wait 60");
		Assert.Equal(1, GlobalValues.camera);
		Assert.Equal(-28, camera.position.z, 3);
		Assert.Equal(-13.61489f, Play.Car.position.z, 3);
	}

	[Fact]
	public void TheHudShowsSpeedPointsAndLivesAndTheSoundButtonSwitchesSound()
	{
		Play.Game(true);
		Play.Do("wait 70");
		Assert.True(Play.Drawn("label \"Velocidade: " + (int)GlobalValues.currentSpeed + "\""));
		Assert.True(Play.Drawn("label \"Pontuacao: " + GlobalValues.score + "\""));
		// Three life textures match the three starting lives.
		Assert.Equal(3, Engine.gui.Count(line => line.StartsWith("texture aTexture")));
		Assert.True(Camera.main.audio.isPlaying);

		AudioSource carAudio = Play.Car.gameObject.audio;
		// 1174 42 is the sound button: off mutes the car and stops the camera audio; a second
		// click restores both.
		Play.Do("click 1174 42", "wait 1");
		Assert.False(GlobalValues.soundEnabled);
		Assert.True(carAudio.mute);
		Assert.False(Camera.main.audio.isPlaying);
		Assert.True(Play.Drawn("button soundOffTexture"));

		Play.Do("click 1174 42", "wait 1");
		Assert.True(GlobalValues.soundEnabled);
		Assert.False(carAudio.mute);
		Assert.True(Play.Drawn("button soundOnTexture"));
	}

	[Fact]
	public void EnteringARoadMovesTheNextAheadRerollsItsStonesAndScores()
	{
		Play.Game(true);
		List<string> entered = new List<string> { GlobalValues.currentRoad.name };
		while (entered.Count < 5) {
			int score = GlobalValues.score;
			int point = GlobalValues.point;
			// Roads are awaited one frame at a time, and a road is recorded only once currentRoad
			// changes.
			Play.Until(() => GlobalValues.currentRoad.name != entered.Last(), 1);
			if (GlobalValues.currentRoad.name == entered.Last()) {
				continue;
			}
			entered.Add(GlobalValues.currentRoad.name);
			// Entering adds the point value, and the next road lies 200 beyond the current one.
			Assert.Equal(score + point, GlobalValues.score);
			Assert.Equal(GlobalValues.currentRoad.localPosition.z + 200, GlobalValues.nextRoad.localPosition.z, 3);
			// The limits are read before the wait, since rising speed may change them.
			float fewest = GlobalValues.minStones;
			float most = GlobalValues.maxStones;
			Play.Do("wait 20");
			int stones = Enumerable.Range(0, 7).Count(lane => GlobalValues.nextRoad.FindChild("Stone0" + lane).gameObject.activeInHierarchy);
			Assert.InRange(stones, fewest, most);
		}
		// After Road01 the roads come in descending order, then Road01 is next again.
		Assert.Equal(new[] { "Road01", "Road05", "Road04", "Road03", "Road02" }, entered);
		Assert.Equal("Road01", GlobalValues.nextRoad.name);
	}

	[Fact]
	public void AStoneCostsSpeedAndALifeButNotWhileBoosted()
	{
		Play.SignIn(true);
		var before = Play.Achievements();
		Play.Game(false);
		Play.Do("wait 20");
		Play.Wall("Road05");
		float speed = 0;
		int score = 0;
		// Speed and score are sampled until a life is lost, so they hold the frame before the hit.
		string shown = Play.Until(() => {
			if (LifeManager.lifes < 3) {
				return true;
			}
			speed = GlobalValues.currentSpeed;
			score = GlobalValues.score;
			return false;
		});
		Assert.Equal(2, LifeManager.lifes);
		Assert.Equal(score, GlobalValues.score);
		Assert.Contains("sound impact", shown);
		Assert.False(Play.Road("Road05").FindChild("Stone03").gameObject.activeInHierarchy);
		// The hit removes 7.5 while that frame still adds 0.025.
		Assert.Equal(speed - 7.5f + 0.025f, GlobalValues.currentSpeed, 3);
		Assert.Equal(1, GlobalValues.collisionStones);
		Assert.Equal(before.Steps(Ids.MARCOS_RESISTENTE) + 1, Play.Achievements().Steps(Ids.MARCOS_RESISTENTE));

		Play.Do("wait 20");
		Play.Wall("Road04");
		// A boost in the cart's lane is expected to be taken before the wall, so the stone hit
		// costs nothing.
		Play.Place("Road04", "Faster", 0, -95);
		Play.Until(() => !Play.Road("Road04").FindChild("Stone03").gameObject.activeInHierarchy);
		Assert.True(GlobalValues.canFaster);
		Assert.Equal(2, LifeManager.lifes);
		Assert.Equal(1, GlobalValues.collisionStones);
	}

	[Fact]
	public void ALifeAddsUpToFiveAndABoostShieldsAndSpeedsForThreeSeconds()
	{
		Play.SignIn(true);
		var before = Play.Achievements();
		Play.Game(true);
		Play.Do("wait 20");
		// At x -10, in the safe lane, the life is collected; it turns while it waits.
		GameObject life = Play.Place("Road05", "Life", -10, -40);
		float turn = life.transform.localEulerAngles.y;
		string shown = Play.Until(() => !life.activeInHierarchy);
		Assert.NotEqual(turn, life.transform.localEulerAngles.y);
		Assert.Equal(4, LifeManager.lifes);
		Assert.Contains("sound life", shown);

		// At five lives, a life is still taken but the count stays 5.
		LifeManager.lifes = 5;
		life = Play.Place("Road04", "Life", -10, -90);
		Play.Until(() => !life.activeInHierarchy);
		Assert.Equal(5, LifeManager.lifes);

		// The boost gives a Shield, a cap of 99, a rise faster than 0.025 a frame and triple
		// points on the next road.
		Play.Place("Road04", "Faster", -10, 60);
		shown = Play.Until(() => GlobalValues.canFaster);
		Assert.Contains("sound faster", shown);
		Play.Do("wait 1");
		Assert.NotNull(GameObject.Find("Shield"));
		Assert.Equal(99, GlobalValues.maxSpeed);
		float speed = GlobalValues.currentSpeed;
		Play.Do("wait 1");
		Assert.True(GlobalValues.currentSpeed - speed > 0.025f + 0.001f);
		int score = GlobalValues.score;
		int point = GlobalValues.point;
		Play.Until(() => GlobalValues.currentRoad.name == "Road03");
		Assert.Equal(score + 3 * point, GlobalValues.score);

		// The boost ends about three seconds after initFasterTime, restoring the cap of 75.
		Play.Until(() => !GlobalValues.canFaster);
		Assert.InRange(Time.time - GlobalValues.initFasterTime, 2.99f, 3.05f);
		Assert.Null(GameObject.Find("Shield"));
		Assert.Equal(75, GlobalValues.maxSpeed);

		var after = Play.Achievements();
		// Two lives collected add two steps and one boost adds one.
		Assert.Equal(before.Steps(Ids.MARCOS_PERSISTENCE) + 2, after.Steps(Ids.MARCOS_PERSISTENCE));
		Assert.Equal(before.Steps(Ids.EMPURRA_COM_O_PE) + 1, after.Steps(Ids.EMPURRA_COM_O_PE));
	}

	[Fact]
	public void LosingTheLastLifeSavesTheRecordPostsItAndReturnsToTheMenu()
	{
		Play.SignIn(true);
		MainMenu.highestPostedScore = 0;
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetFloat(GameIds.AchievementsPlayerPrefs.PLAYED_TIME, 0);
		Play.Menu();
		Play.Do("wait 200", "click 640 324");
		Play.Until(() => Engine.scene == "FirstScene");
		// pressed is the time of the frame in which play was clicked.
		float pressed = Time.time - Time.deltaTime;
		Play.Do("wait 20");
		GlobalValues.soundEnabled = true;
		// One life and a wall make the next hit end the game; score and time are sampled until the
		// menu returns.
		LifeManager.lifes = 1;
		Play.Wall("Road05");
		int score = 0;
		float over = 0;
		string shown = Play.Until(() => {
			if (Engine.scene == "MainMenuScene") {
				return true;
			}
			score = GlobalValues.score;
			over = Time.time;
			return false;
		});

		Assert.True(score > 0);
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
		Assert.Contains("score " + score + " posted", shown);
		// Played time runs from the play click to the last game frame, leaving out the 200 menu
		// frames.
		Assert.Equal(over - pressed, PlayerPrefs.GetFloat(GameIds.AchievementsPlayerPrefs.PLAYED_TIME), 0.01f);
		shown += Play.Do("wait 1");
		Assert.Contains("sound mazaMarcoVeio", shown);
		Assert.True(Play.Drawn("label \"Novo Record: \""));
		Assert.True(Play.Drawn("label \"" + score + "\""));
	}

	[Fact]
	public void ScoreAchievementsReachPlayGamesOnlyWhileSignedIn()
	{
		Play.SignIn(true);
		Play.Game(true);
		var before = Play.Achievements();
		// 300 points unlock TACALE_PONTO and, at one step per 5, add at least 60 steps.
		GlobalValues.score += 300;
		Play.Do("wait 60");
		var after = Play.Achievements();
		Assert.Equal(-1, after.Steps(Ids.TACALE_PONTO));
		Assert.True(after.Steps(Ids.FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS) >= before.Steps(Ids.FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS) + 60);

		// Signed out, 2000 more points change nothing.
		Play.SignIn(false);
		GlobalValues.score += 2000;
		Play.Do("wait 60");
		Assert.Equal(after, Play.Achievements());
	}

	[Fact]
	public void VoiceLinesFollowTheOpeningScriptThenComeEverySevenSecondsUnlessSoundIsOff()
	{
		string[] voices = { "PodeVirMarcos", "LaVemMarcos", "DescendoMorro", "TacalePauNesseCarrinho", "TacalePauMarcos", "TacalePauCombo" };
		string shown = Play.Game(true);
		// A line shorter than its one-second window is still heard once.
		Camera.main.gameObject.GetComponent<SpeakSounds>().PodeVirMarcos.length = 0.3f;
		shown += Play.Do("wait 1540");
		// Keeps only voice names among printed sounds, in the order heard.
		List<string> heard = shown.Split('\n').Where(line => line.StartsWith("sound ")).Select(line => line.Substring(6).Trim()).Where(voices.Contains).ToList();
		// The six voices play in script order, then exactly one repeat from the three that recur.
		Assert.Equal(voices.Append(heard.Last()), heard);
		Assert.Contains(heard.Last(), new[] { "DescendoMorro", "TacalePauNesseCarrinho", "TacalePauCombo" });

		Play.Do("click 1174 42");
		// With sound off, no sound is printed.
		Assert.DoesNotContain("sound ", Play.Do("wait 400"));
	}

	[Theory]
	[InlineData("1280x720", 60)]
	[InlineData("1280x1024", 77)]
	[InlineData("1024x768", 74)]
	[InlineData("557x348", 63)]
	public void TheFieldOfViewFitsTheScreenAndEscapeReturnsToTheMenu(string size, int fieldOfView)
	{
		Play.Menu(size);
		// Half the width and half the height less a twentieth: 640 324 on 1280x720.
		string shown = Play.Do("click " + Screen.width / 2 + " " + (Screen.height / 2 - Screen.height / 20), "wait 10");
		Assert.Contains("scene FirstScene, screen " + size + ", field of view " + fieldOfView, shown);
		Play.Do("key Escape");
		Assert.Equal("MainMenuScene", Engine.scene);
	}

	[Fact]
	public void SpeedSetsItsBandAndIsHeldAtTheCap()
	{
		Play.SignIn(true);
		Play.Game(true);
		// speed, movement, tilt, fewest and most stones, points
		float[][] bands = { new[] { 5, 5 / 7.5f, 2.5f, 1, 3, 1 }, new[] { 20, 20 / 7.5f, 5, 2, 3, 2 },
			new[] { 40, 8, 7.5f, 2, 4, 3 }, new[] { 60f, 8, 10, 3, 5, 5 } };
		foreach (float[] band in bands) {
			// Setting currentSpeed alone updates movement, turn angles, stone limits and points,
			// e.g. movement 5/7.5 at speed 5 but 8 from 40 on.
			GlobalValues.currentSpeed = band[0];
			Assert.Equal(band[1], GlobalValues.movementSpeed, 3);
			Assert.Equal(GlobalValues.originalRotation.y - band[2], GlobalValues.leftRotation.y, 3);
			Assert.Equal(GlobalValues.originalRotation.y + band[2], GlobalValues.rightRotation.y, 3);
			Assert.Equal(new[] { band[3], band[4], band[5] }, new[] { GlobalValues.minStones, GlobalValues.maxStones, GlobalValues.point });
		}

		// From 74, speed never passes 75 by more than 0.1, and the cap unlocks TACALE_PAU.
		GlobalValues.currentSpeed = 74;
		float fastest = 0;
		Play.Until(() => {
			fastest = System.Math.Max(fastest, GlobalValues.currentSpeed);
			return false;
		}, 350);
		Assert.InRange(fastest, 75f, 75.1f);
		Assert.Equal(75, GlobalValues.currentSpeed, 1);
		Assert.Equal(-1, Play.Achievements().Steps(Ids.TACALE_PAU));

		// The next match counts the time at the cap from its own first time there.
		Play.Game(true);
		// A fresh, authenticated platform prints what is reported: BOA_MARCOS comes after more
		// than 200 frames at 75, within 260.
		PlayGamesPlatform playGames = new PlayGamesPlatform();
		Social.Active = playGames;
		Play.Output(() => playGames.Authenticate(signedIn => { }));
		string shown = Play.Output(() => GlobalValues.currentSpeed = 75) + Play.Do("wait 200");
		Assert.DoesNotContain(Ids.BOA_MARCOS, shown);
		Assert.Contains(Ids.BOA_MARCOS, Play.Do("wait 60"));
		// Activate restores the shared platform as Social.Active.
		PlayGamesPlatform.Activate();
	}

}
