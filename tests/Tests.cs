// Tests of the game's features, through the scenes that the example host builds and its commands.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test shares statics (Engine, Time.timeScale, AdsManager, PlayerPrefs, the scripts' own
/// statics), so the assembly attribute above runs the tests one at a time and each one begins with
/// Fresh.
/// </summary>
public class Tests
{
	// A fresh install at that scene: no PlayerPrefs, and the statics that the scripts read set first.
	static void Fresh (int scene)
	{
		// DeleteAll clears only the values in memory; a PlayerPrefs.txt left by an earlier Save
		// stays on disk until the next Save overwrites it.
		PlayerPrefs.DeleteAll ();
		Menu.showInterstitial = false;
		QuitPrompt.isQuit = false;
		Gui_controller.totalscore = 0;
		Gui_controller.zombieskilled = 0;
		AdsManager.interstitialsShown = 0;
		AdsManager.bannerShown = false;
		// Host.Run stops its frame loop once quit is set, so a test that follows FunQuit would run
		// no frames without this reset.
		Engine.quit = false;
		Engine.spinner = null;
		// Engine.LoadLevel keeps timeScale, so a pause left at 0 would stop scaled game time and
		// every pending Invoke in the next test.
		Time.timeScale = 1;
		// Load builds the scene at once; the one frame of "wait 0.1" runs Start on every live
		// script before the test acts.
		Host.Load (scene);
		Run ("wait 0.1");
	}

	static void Run (params string[] commands)
	{
		// The status line that Host.Run returns is dropped, so tests read state directly from the
		// engine and the scripts.
		foreach (string c in commands)
			Host.Run (c);
	}

	/// <summary>
	/// Find skips inactive objects, and destroyed objects leave Engine.objects at the end of their
	/// frame, so On is false in both cases.
	/// </summary>
	static bool On (string name) { return GameObject.Find (name) != null; }

	[Fact]
	public void MenuShowsBannerAndItsInterstitialOncePerRun ()
	{
		Fresh (1);
		Menu.showInterstitial = true;
		AdsManager.interstitialsShown = 0;
		// FunBack's load happens at the end of its own frame, and "wait 0.5" then runs five frames
		// of 0.1 s.
		Run ("FunBack", "wait 0.5");
		Assert.True (AdsManager.bannerShown);
		Assert.Equal (2, AdsManager.interstitialsShown);
		Run ("FuncGamePlay", "FunBack", "wait 0.5");
		Assert.Equal (3, AdsManager.interstitialsShown);
	}

	[Fact]
	public void ButtonsLoadTheirScenesWithTheSpinner ()
	{
		Fresh (0);
		Run ("FuncGamePlay");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (AndroidActivityIndicatorStyle.Large, Engine.spinner);
		// Scene indexes follow Host.scenes: Menu 0, LevelSelection 1, Mission1 2, so Mission4 is
		// 5.
		Run ("FunLevelFour");
		Assert.Equal (5, Application.loadedLevel);
		Run ("FunBack");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ShareAndMoreGamesOpenTheStorePages ()
	{
		Fresh (0);
		Run ("FuncShare", "FuncMore");
		Assert.StartsWith ("https://play.google.com/store/apps/details?id=", SocialNetworks.sharedURL);
		Assert.StartsWith ("https://play.google.com/store/apps/developer?id=", Engine.openedURL);
	}

	[Fact]
	public void EscapeOpensTheQuitPromptCancelClosesItQuitEnds ()
	{
		Fresh (0);
		Run ("Escape");
		Assert.True (On ("img_quit") && !On ("img_menu"));
		Run ("FunCancel");
		Assert.True (!On ("img_quit") && On ("img_menu"));
		Run ("FunQuit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MissionsUnlockOnlyWhenTheirFlagIsTrue ()
	{
		Fresh (1);
		Assert.True (!On ("btn_mission2") && On ("img_mission2") && !On ("btn_mission5"));
		PlayerPrefs.SetString ("MissiontwoClear", "true");
		// The lowercase "true" against "True" checks that the flag text must match exactly:
		// mission 2 stays locked and mission 5 opens.
		PlayerPrefs.SetString ("MissionfiveClear", "True");
		Run ("wait 0.1");
		Assert.True (!On ("btn_mission2") && On ("btn_mission5") && !On ("img_mission5"));
		Run ("Escape");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void HudShowsScoresAndItsSquarePauseButtonPauses ()
	{
		Fresh (1);
		PlayerPrefs.SetInt ("HighScore", 700);
		AdsManager.showAdmobInsterstitial = true;
		Run ("FunLevelOne", "wait 0.1");
		// Engine.labels keeps the padded label text; only the host's status line trims it.
		Assert.Equal (new[] { "     0", "     700" }, Engine.labels);
		Assert.Equal (72, GUI.skin.customStyles[1].fontSize);
		Assert.False (AdsManager.showAdmobInsterstitial);
		Run ("tap 1700 80");
		Assert.Equal (1, Time.timeScale);
		Run ("tap 1780 140");
		Assert.True (Time.timeScale == 0 && On ("img_pause"));
	}

	[Fact]
	public void EscapeAndPauseButtonPauseAndResume ()
	{
		foreach (string press in new[] { "Escape", "FunPause" }) {
			Fresh (2);
			// "wait 1" is ten frames of 0.1 s.
			Run (press, "wait 1");
			Assert.True (Time.timeScale == 0 && On ("img_pause") && !On ("player") && AdsManager.bannerShown && AdsManager.interstitialsShown == 1);
			Run (press);
			Assert.True (Time.timeScale == 1 && !On ("img_pause") && On ("player") && !On ("camera"));
			Run (press);
			Assert.True (AdsManager.bannerShown && AdsManager.interstitialsShown == 2);
		}
	}

	[Fact]
	public void EscapeIsIgnoredOnEndScreensAndDuringTheActionCamera ()
	{
		Fresh (2);
		Run ("civiliankilled", "Escape");
		Assert.Equal (1, Time.timeScale);
		Fresh (2);
		GameObject.Find ("AS_ActionCamera").GetComponent<Camera> ().enabled = true;
		Run ("Escape");
		Assert.False (Gui_controller.isPause);
	}

	[Fact]
	public void MissionCompletePaysOnceAndShowsTwoGameSecondsLater ()
	{
		Fresh (2);
		// Host gives Mission1, index 2, killedzombies[2 - 2] = 2.
		Run ("zombie", "zombie", "zombie", "zombie", "wait 1.5");
		Assert.Equal (5000, Gui_controller.score);
		Assert.False (On ("img_levelcomplete"));
		Run ("wait 1", "wait 3");
		Assert.True (On ("img_levelcomplete") && AdsManager.interstitialsShown == 1);

		Fresh (2);
		// Invoke deadlines use scaled time, and Engine.time doesn't advance at timeScale 0, so the
		// paused "wait 3" adds no game time.
		Run ("zombie", "zombie", "zombie", "Escape", "wait 3", "Escape", "wait 1.5");
		Assert.False (On ("img_levelcomplete"));
		Run ("wait 1");
		Assert.True (On ("img_levelcomplete"));

		Fresh (2);
		// FindWithTag skips inactive objects, so no "human" object is found after this.
		GameObject.Find ("civilian").SetActive (false);
		Run ("zombie", "zombie", "zombie", "wait 3");
		Assert.True (!On ("img_levelcomplete") && AdsManager.interstitialsShown == 1);
	}

	[Fact]
	public void LevelFailedScreensShowWithOneInterstitial ()
	{
		Fresh (2);
		Run ("gameover", "wait 1.5");
		Assert.False (On ("img_levelfailedCivilian"));
		Run ("wait 1", "wait 3");
		Assert.True (On ("img_levelfailedCivilian") && !On ("player") && AdsManager.interstitialsShown == 1);

		Fresh (2);
		Run ("civiliankilled", "wait 3");
		Assert.True (On ("img_levelfailedZombies") && On ("camera") && !On ("player") && !On ("zombie") && AdsManager.interstitialsShown == 1);
	}

	[Fact]
	public void RetryLoadsTheSameMissionWithScoreZero ()
	{
		Fresh (4);
		// score is static and survives the reload, so the test needs Retry itself to zero it.
		Gui_controller.score = 300;
		Run ("FunRetry");
		Assert.True (Application.loadedLevel == 4 && Gui_controller.score == 0);
	}

	[Fact]
	public void NextLoadsTheMissionOfTheKillCountAndSavesItsFlag ()
	{
		Fresh (2);
		Run ("zombie", "zombie", "zombie", "zombie", "FunNext");
		Assert.Equal (2, Application.loadedLevel);
		Fresh (2);
		Run ("zombie", "zombie", "zombie", "FunNext");
		Assert.True (Application.loadedLevel == 3 && PlayerPrefs.GetString ("MissiontwoClear") == "True");
	}

	[Fact]
	public void HighScoreShowsInTheNextMissionAndIsSaved ()
	{
		Fresh (2);
		Run ("zombie", "zombie", "zombie", "wait 3", "FunNext", "wait 0.1");
		Assert.Equal ("     5000", Engine.labels[1]);
		// Save writes one tab-separated line per key, with an "i" or "s" type mark first, as
		// PlayerPrefs.txt in the working folder.
		Assert.Contains ("HighScore\t5000", File.ReadAllText ("PlayerPrefs.txt"));
	}
}
