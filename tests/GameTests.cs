/*
 * Runs the example program end to end inside the test process and checks what it prints, the
 * objects it leaves in Engine and the values it leaves in PlayerPrefs. Each test gets a fresh
 * temporary folder, may seed PlayerPrefs.txt, then calls run one or more times; runs within a test
 * share that folder and so see each other's saved values. run resets the statics a new process
 * would start with, swaps standard input and output and cuts the output into screens, and shown
 * picks the names from a screen's "shown:" line. All tests share Console, the current directory
 * and the engine's statics, which is why they run one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example as a user would, with its own PlayerPrefs.txt, and reads the screens it prints.
public class GameTests {
	private const string STORE_URL = "https://play.google.com/store/apps/details?id=com.bratedor.happyjump";

	public GameTests() {
		// xUnit builds a new instance for each test, so each test starts in a folder of its own.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
	}

	// Commands are separated by ", ". The statics are those of a new process.
	private static string[] run(string commands, string language = "English") {
		// This keeps output that the game formats with the current culture the same on every
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Without this, the previous run's quit flag would end Main before its first command, and
		// handlers left on the events would still be called.
		Engine.quit = false;
		playerController.clearedBarCount = 0;
		playerController.IncreaseScore = playerController.CatchCoin = playerController.PlayerDead = null;
		// A tilt from an earlier run would otherwise keep steering.
		Input.acceleration = Vector3.zero;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// An empty command string gives no lines, so only the load screen is printed.
		Console.SetIn(new StringReader(commands.Replace(", ", "\n")));
		Program.Main(new[] { language });
		// One block a screen: the load's, then each command's, with what the device did first.
		return Regex.Split(output.ToString(), @"(?<=\nplayer: [^\n]*\n)(?=.)", RegexOptions.Singleline);
	}

	private static string[] shown(string screen) {
		// The scale and alpha parts are dropped, so "Tutorial(scale 0, alpha 0)" becomes
		// "Tutorial"; Substring(7) skips "shown: ".
		string line = screen.Split('\n').Last(l => l.StartsWith("shown: "));
		return Regex.Replace(line.Substring(7), @"\([^)]*\)", "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// bars(3) gives "bar, bar, bar".
	/// </summary>
	private static string bars(int count) {
		return string.Join(", ", Enumerable.Repeat("bar", count));
	}

	[Fact]
	public void StartScreen_ShowsMenuInDeviceLanguageWithSavedCoins() {
		File.WriteAllText("PlayerPrefs.txt", "TotalCoin=12\n");
		// Screen 0 is the load, and it already shows the 12 coins seeded in the prefs file.
		string screen = run("", "Korean")[0];
		Assert.Contains("titleTextMesh: 대시 업 점프\n", screen);
		Assert.Contains("tapToJumpTextMesh: 터치로 점프\n", screen);
		Assert.Contains("scoreBoardTitleTextMesh: 스코어\n", screen);
		Assert.Contains("horizonMoveAbleWarningText: 잠시후 디바이스를 기울이면\\n좌우 이동이 가능합니다.\n", screen);
		Assert.Contains("beforeDistanceTextMesh: 현제 달까지의 거리\\n384,403 Km\n", screen);
		Assert.Contains("catchedCoinTextMesh: 12\n", screen);
		Assert.Equal(new[] { "MainMenuContainer", "ButtonsContainer", "QuitButton", "RateButton", "SoundButton" }, shown(screen));
		Assert.Contains("player: idle", screen);
	}

	[Fact]
	public void Play_ShowsTutorialAndNextTapStartsRoundWithJump() {
		// Screen 1 is Play, screen 2 the first tap, which starts the round with jumpSpeed 8, and
		// screen 3 the wait, after which the tutorial has faded to scale 0.
		string[] screens = run("tap Play, tap, wait 0.5");
		Assert.StartsWith("sound: click\n", screens[1]);
		Assert.Equal(new[] { "Tutorial", "QuitButton", "RateButton", "SoundButton" }, shown(screens[1]));
		Assert.Contains("player: idle, velocity (0, 0, 0)", screens[1]);
		Assert.Contains("player: alive, velocity (0, 8, 0)", screens[2]);
		Assert.Contains("Tutorial(scale 0, alpha 0)", screens[3]);
	}

	[Fact]
	public void BarAndCoin_CountScoreDistanceAndCoins() {
		File.WriteAllText("PlayerPrefs.txt", "TotalCoin=12\n");
		// Screens 3 to 6 are bar, coin, wait 0.4 and wait 0.1. The coin adds _catchCoinScore 5,
		// taking the score from 1 to 6 and the distance from 384,402 to 384,397. The "+5" still
		// shows after 0.4 s and is gone after 0.5 s.
		string[] screens = run("tap Play, tap, bar, coin, wait 0.4, wait 0.1");
		Assert.StartsWith("sound: score\n", screens[3]);
		Assert.Contains("scoreTextMesh: 1\n", screens[3]);
		Assert.Contains("remainingDistanceTextMesh: 384,402 Km\n", screens[3]);
		Assert.StartsWith("sound: coin\n", screens[4]);
		Assert.Contains("scoreTextMesh: 6\n", screens[4]);
		Assert.Contains("remainingDistanceTextMesh: 384,397 Km\n", screens[4]);
		Assert.Contains("catchedCoinTextMesh: 13\n", screens[4]);
		Assert.Contains("coinScoreTextMesh: +5\n", screens[5]);
		Assert.DoesNotContain("coinScoreTextMesh", screens[6]);
		Assert.Equal(1, playerController.clearedBarCount);
		// playerController deactivates the coin it touched.
		Assert.False(Engine.objects.Last(obj => obj.name == "Coin").activeSelf);
	}

	[Fact]
	public void TiltWarning_ShowsForItsStretchOfBarsThenTiltSteers() {
		// Screens 4 to 13 follow bars 1 to 10. After bar 4 (screen 7) there is no warning and no
		// steering; bars 5 to 9 show it, and bar 10 hides it. The next tilt then gives x = 0.5 ×
		// horizonMoveSpeed 6 = 3.
		string[] screens = run("tap Play, tap, tilt 0.5, " + bars(10) + ", tilt 0.5");
		Assert.DoesNotContain("horizonMoveAbleWarning", shown(screens[7]));
		Assert.Contains("player: alive, velocity (0, 8, 0)", screens[7]);
		Assert.Contains("horizonMoveAbleWarning", shown(screens[8]));
		Assert.Contains("horizonMoveAbleWarning", shown(screens[12]));
		Assert.DoesNotContain("horizonMoveAbleWarning", shown(screens[13]));
		Assert.Contains("player: alive, velocity (3, 8, 0)", screens[14]);
		// The warning also goes away once the player falls after five bars.
		Assert.DoesNotContain("horizonMoveAbleWarning", shown(run("tap Play, tap, " + bars(5) + ", fall").Last()));
	}

	[Fact]
	public void Death_ShowsScoreboardAndSavesValuesThatOutlastTheProgram() {
		File.WriteAllText("PlayerPrefs.txt", "BestScore=3\nTotalScore=100\nTotalCoin=12\nDistance=1000\n");
		// Screen 5 is the fall and screen 6 the wait. The score is 1 bar plus 5 for the coin,
		// which beats the best of 3. The total becomes 100 + 6 = 106 and the distance 1000 - 6 =
		// 994.
		string[] screens = run("tap Play, tap, bar, coin, fall, wait 1.3");
		string dead = screens[5];
		Assert.Contains("player: dead", dead);
		Assert.Equal(new[] { "newScoreObj", "ScoreBoard", "Tutorial", "ButtonsContainer", "HomeButton", "QuitButton", "ShareButton" }, shown(dead));
		Assert.Contains("ScoreBoard(scale 0,", dead);
		Assert.DoesNotContain("scoreTextMesh:", dead);
		Assert.Contains("finalScoreTextMesh: Score: 6 Km\n", dead);
		Assert.Contains("BestScoreTextMesh: Best: 6 Km\n", dead);
		Assert.Contains("TotalScoreTextMesh: Total: 106 Km\n", dead);
		Assert.Contains("afterDistanceTextMesh: Distance to the Moon\\n994 Km\n", dead);
		// After 1.3 s the scoreboard is at full scale and alpha, so its name prints bare between
		// spaces.
		Assert.Contains(" ScoreBoard ", screens[6]);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount", 0));
		// This second run reads the file the first one wrote: 994 km left and 12 + 1 coins.
		string start = run("")[0];
		Assert.Contains("beforeDistanceTextMesh: Distance to the Moon\\n994 Km\n", start);
		Assert.Contains("catchedCoinTextMesh: 13\n", start);
		Assert.Equal("6", PlayerPrefs.GetString("BestScore", ""));
		Assert.Equal("106", PlayerPrefs.GetString("TotalScore", ""));
	}

	[Fact]
	public void Death_WithScoreTyingBestKeepsBestAndShowsNoBadge() {
		File.WriteAllText("PlayerPrefs.txt", "BestScore=2\n");
		// A score of 2 only ties the best of 2, so there is no badge and the saved best stays 2.
		string dead = run("tap Play, tap, bar, bar, fall").Last();
		Assert.DoesNotContain("newScoreObj", shown(dead));
		Assert.Contains("BestScoreTextMesh: Best: 2 Km\n", dead);
		Assert.Equal("2", PlayerPrefs.GetString("BestScore", ""));
	}

	[Fact]
	public void Distance_ReachingZeroSavesMinusOneAndIsNoLongerCounted() {
		File.WriteAllText("PlayerPrefs.txt", "Distance=2\n");
		// 2 km left minus a score of 2 reaches zero, which is saved as -1. The next run then
		// prints no distance text and leaves -1 as it is.
		string dead = run("tap Play, tap, bar, bar, fall").Last();
		Assert.Contains("afterDistanceTextMesh: Congratulations!\\n You have completed this project!\n", dead);
		Assert.Equal("-1", PlayerPrefs.GetString("Distance", ""));
		string next = string.Concat(run("tap Play, tap, bar, fall"));
		Assert.DoesNotContain("DistanceTextMesh", next);
		Assert.Equal("-1", PlayerPrefs.GetString("Distance", ""));
	}

	[Fact]
	public void PlayCount_WrapsPastDispCntAndAdShowsOnlyAtDispCnt() {
		File.WriteAllText("PlayerPrefs.txt", "PlayCount=2\n");
		// The round takes PlayCount from 2 to dispCnt 3. Nothing shows by 1.4 s, and the ad comes
		// in the last wait's screen. The next round wraps the count to 1 and shows none.
		string[] screens = run("tap Play, tap, fall, wait 1.4, wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("PlayCount", 0));
		Assert.DoesNotContain("ad:", string.Concat(screens.Take(5)));
		Assert.StartsWith("ad: interstitial shown\n", screens[5]);
		Assert.DoesNotContain("ad:", string.Concat(run("tap Play, tap, fall, wait 2")));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount", 0));
	}

	[Fact]
	public void HomeReloadsToMenuAndReplayToReadyRound() {
		int raised = 0;
		EventHandler listener = (sender, args) => raised++;
		UIController.pressRestart += listener;
		try {
			// Screens 4 and 5 are Home and Replay. Across the whole run pressRestart is raised
			// once. The only bar scored comes in the second round, so the fresh prefs end with a
			// total of 1 and two rounds counted.
			string[] screens = run("tap Play, tap, fall, tap Home, tap Replay, tap, bar, fall");
			Assert.StartsWith("sound: click\n", screens[4]);
			Assert.Equal(new[] { "MainMenuContainer", "ButtonsContainer", "QuitButton", "RateButton", "SoundButton" }, shown(screens[4]));
			Assert.Contains("player: idle", screens[4]);
			Assert.Equal(new[] { "QuitButton", "RateButton", "SoundButton" }, shown(screens[5]));
			Assert.Contains("player: idle", screens[5]);
			Assert.Equal(1, raised);
			Assert.Contains("player: alive", screens[6]);
			Assert.Equal("1", PlayerPrefs.GetString("TotalScore", ""));
			Assert.Equal(2, PlayerPrefs.GetInt("PlayCount", 0));
		} finally {
			// The event is static and outlives the test, so the listener has to come off.
			UIController.pressRestart -= listener;
		}
	}

	[Fact]
	public void Buttons_ReviewShareCrossyJumpQuitAndClickOnlyButtons() {
		// Screens 1 to 6 are the menu buttons, 11 is Share after a 1 km round, and 12 is Quit.
		// Main stops reading after the quit, so the last "tap Review" never runs, which leaves 13
		// screens.
		string[] screens = run("tap Review, tap LeaderBoard, tap Achievements, tap Facebook, tap Twitter, tap CrossyJump, "
			+ "tap Play, tap, bar, fall, tap Share, tap Quit, tap Review");
		Assert.Equal("open URL: " + STORE_URL + "\nsound: click\n", screens[1].Substring(0, screens[1].IndexOf("titleTextMesh")));
		foreach (int i in new[] { 2, 3, 4, 5 })
			Assert.StartsWith("sound: click\ntitleTextMesh", screens[i]);
		Assert.StartsWith("sound: click\nlevel CrossyJump is not in this build\n", screens[6]);
		Assert.Contains("MainMenuContainer", shown(screens[6]));
		Assert.StartsWith("android: com.unity3d.player.UnityPlayer.currentActivity startActivity(android.content.Intent"
			+ " setAction(\"android.intent.action.SEND\") putExtra(\"android.intent.extra.SUBJECT\", \"Happy Jump\")"
			+ " putExtra(\"android.intent.extra.TEXT\", \"OMG! I scored 1 Km in the #Happy Jump-Dash Up game on Android.\\n\\n" + STORE_URL + "\")"
			+ " setType(\"text/plain\"))\nsound: click\n", screens[11]);
		// The quit block has no screen lines, because Main skips show once quit is set.
		Assert.Equal("quit\nsound: click\n", screens.Last());
		Assert.Equal(13, screens.Length);
	}

	[Fact]
	public void SoundSetting_OffSilencesClicksAcrossReloadsAndStarts() {
		// With sound off, even the scene reloaded by Replay stays silent, because SoundController
		// reads the setting from prefs in Awake.
		Assert.DoesNotContain("sound:", string.Concat(run("tap SoundSetting, tap Replay, tap Review, tap, bar")));
		// This run starts with the sound off saved by the run above, so Review is silent,
		// SoundSetting turns sound on and clicks, and Review clicks again.
		string[] screens = run("tap Review, tap SoundSetting, tap Review");
		Assert.DoesNotContain("sound:", screens[1]);
		Assert.StartsWith("sound: click\n", screens[2]);
		Assert.StartsWith("open URL: " + STORE_URL + "\nsound: click\n", screens[3]);
	}

	[Fact]
	public void Back_QuitsFromMenuAndOtherwiseReloads() {
		Assert.Equal("quit\n", run("back").Last());
		// The back at screen 3 reloads to the menu mid-round, the one at screen 7 does so after a
		// death, and the back at screen 8, taken from the menu, quits.
		string[] screens = run("tap Play, tap, back, tap Play, tap, fall, back, back");
		Assert.Contains("MainMenuContainer", shown(screens[3]));
		Assert.Contains("player: idle", screens[3]);
		Assert.Contains("MainMenuContainer", shown(screens[7]));
		Assert.Equal("quit\n", screens[8]);
	}

	[Theory]
	[InlineData("ChineseSimplified", "txt_cn_")]
	[InlineData("ChineseTraditional", "txt_tw_")]
	public void Chinese_ShowsImageLabelsAndLeavesTextsEmpty(string language, string label) {
		// Screens 3 to 7 follow bars 1 to 5, and screen 8 is the fall. In Chinese the load prints
		// only the coin count and a distance with an empty label, while the labels show as image
		// objects named with the language's prefix.
		string[] screens = run("tap Play, tap, " + bars(5) + ", fall", language);
		Assert.Equal(new[] { "catchedCoinTextMesh: 0", "beforeDistanceTextMesh: \\n384,403 Km" },
			screens[0].Split('\n').TakeWhile(line => !line.StartsWith("shown: ")));
		foreach (string image in new[] { "sbTitle", "score", "bestScore", "totalScore", "DashUP", "tuto", "beforeDistance" })
			Assert.Contains(label + image, shown(screens[0]));
		Assert.DoesNotContain("horizonMoveAbleWarningText", screens[7]);
		Assert.Contains(label + "horizonMoveAbleWarning", shown(screens[7]));
		Assert.Contains(label + "afterDistance", shown(screens[8]));
		// The final score prints without its "Score:" label.
		Assert.Contains("finalScoreTextMesh: 5 Km\n", screens[8]);
	}

	[Fact]
	public void EmptyTapBeforePlay_StartsNothing() {
		// Before Play the player stays idle, so the tap starts nothing and the bar and the fall,
		// screens 2 and 3, change nothing.
		string[] screens = run("tap, bar, fall");
		Assert.DoesNotContain("sound:", string.Concat(screens));
		Assert.Contains("MainMenuContainer", shown(screens[3]));
		Assert.DoesNotContain("scoreTextMesh", screens[3]);
		Assert.Contains("player: idle, velocity (0, 0, 0)", screens[3]);
	}
}
