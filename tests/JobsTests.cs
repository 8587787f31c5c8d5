/*
 * Drives the game end to end through Player's commands and Game's helpers. Each test starts from
 * Game.Fresh or Game.LaunchStored, issues click, back and wait commands, and checks the printed
 * screens, MasterController.instance or PlayerPrefs. All tests share the Engine's static state,
 * the working directory and the environment, so each one resets these first. Screens are compared
 * as exact text where the whole layout matters, otherwise by prefix or substring.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// One test a job of shared/jobs.md, through the start program's scenes and commands.
public class JobsTests
{
	/// <summary>
	/// The start screen once the updater is gone: both GlobalButtons print only as tap targets.
	/// </summary>
	const string Menu = "START\n  PlayButton [tap]\n  FriendsButton [tap]\n";

	[Fact]
	public void LaunchReadsTheSavedProgressIntoOneControllerThatLivesAcrossScenes()
	{
		// Rounded so its text form is a whole number. The expected value below is cast to float,
		// so the check holds only if the controller's value went through float rounding.
		double stamp = Math.Round(Game.Now());
		Game.LaunchStored("CurrentLevel", "4", "Life", "6", "LifeRegenTime", stamp.ToString());
		MasterController master = MasterController.instance;
		Assert.Equal(new double[] { 4, 6, (float)stamp }, new double[] { master.CurrentLevel, master.Life, master.TimeLifeMissing });
		// MAP, then START, then MAP again. The controller must outlive each load, and rebuilding
		// START must not add a second one.
		Game.Do("click PlayButton", "back", "click PlayButton");
		Assert.Same(master, MasterController.instance);
		Assert.Single(Engine.objects, delegate(GameObject go) { return go.GetComponent<MasterController>() != null; });
	}

	[Fact]
	public void OnlineTheQuestionsAreDownloadedOncePerRunBehindTheUpdater()
	{
		Game.Fresh();
		// Clearing the setting makes internetReachability report the local network again.
		Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", null);
		// Walks up from the test binary's folder to the first one holding stubs. If none does, the
		// loop ends in an exception once it passes the root.
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
		// Port 0 lets the system pick a free port. The listener is stopped again so the server can
		// bind to it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		Process server = Process.Start("python3", Path.Combine(root, "stubs", "question_server.py") + " " + port);
		string questions = File.ReadAllText(Path.Combine(root, "stubs", "questions.txt")).Trim();
		try {
			// Polls for up to 100 tries of 100 ms. If the server never answers, the test goes on
			// and its assertions fail.
			for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
			// The HTTP client follows http_proxy, so a request for any host reaches the local
			// server.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
			Player.Launch();
			// The first frame builds START and the second runs its scripts' Start. Stepping by
			// hand instead of calling Settle checks the screen before the coroutines are run out.
			Engine.Step(0);
			Engine.Step(0);
			Assert.True(Player.Shown(GameObject.Find("Updater")));
			// Find returns null for inactive objects, so this shows the menu is hidden.
			Assert.Null(GameObject.Find("PlayButton"));
			Assert.Equal(Menu, Player.Settle());
			Assert.Equal(questions, PlayerPrefs.GetString("questions"));
			Assert.Equal(6, QuestionManager.questions.Length);
		} finally {
			// In finally, so the server stops even when an assertion fails.
			server.Kill();
		}
		// Back on the start screen nothing is fetched again, though the server is gone.
		Assert.Equal(Menu, Game.Do("click PlayButton", "back"));
		Assert.Equal(questions, PlayerPrefs.GetString("questions"));
		// In the next run the fetch fails: the stored questions are kept and played, and a later start tries again.
		Assert.Equal(Menu, Game.Launch());
		Assert.Equal(questions, PlayerPrefs.GetString("questions"));
		Assert.Equal(6, QuestionManager.questions.Length);
		Assert.False(MasterController.instance.UpdatedData);
	}

	/// <summary>
	/// True once a connection succeeds. A refusal raises SocketException and counts as not
	/// listening; other exceptions propagate.
	/// </summary>
	static bool Listening(int port)
	{
		try {
			new TcpClient("127.0.0.1", port).Close();
			return true;
		} catch (SocketException) {
			return false;
		}
	}

	[Fact]
	public void OfflineTheStoredQuestionsArePlayedAndWithoutThemOnlyTheFailurePanelShows()
	{
		Game.Fresh();
		// No questions are stored and the game is offline, so only the failure panel is listed.
		Assert.Equal("START\n  UpdaterFailed colour 255,255,255\n", Game.Launch());
		// LaunchStored calls Fresh again, so this run starts in a new directory.
		Assert.Equal(Menu, Game.LaunchStored());
		Assert.Contains("question \"Capital of Italy?\"", Game.Do("click PlayButton", "click Button", "click Play"));
	}

	[Fact]
	public void PlayOpensTheMap()
	{
		Game.LaunchStored();
		Assert.StartsWith("MAP\n", Game.Do("click PlayButton"));
	}

	[Fact]
	public void TheMapScrollsToTheCurrentLevelAndShowsItsMarkersAndLabels()
	{
		Game.LaunchStored("CurrentLevel", "3", "Life", "7");
		Assert.Equal("MAP\n  Background colour 255,255,255\n  position2 \"2\" colour 255,139,139\n  position3 \"3\" colour 168,255,167\n"
			+ "  position4 \"4\" colour 168,255,167\n  Button [tap]\n  Level \"Level 3\"\n  Lives \"7\"\n  Sublevels \"5\"\n"
			+ "  viewport rect 0, 0, 1, 0.875\n", Game.Do("click PlayButton"));
		Assert.Equal(GameObject.Find("position3").transform.localPosition.x, GameObject.Find("Button").transform.localPosition.x);
		// The centre of the clip area moves to position3's x, (3 - 1) * 200 = 400.
		Assert.Equal(400, GameObject.Find("MapPanel").GetComponent<UIPanel>().clipRange.x);
		Assert.Equal(UISprite.Type.Tiled, GameObject.Find("Background").GetComponent<UISprite>().type);
	}

	[Fact]
	public void TheLevelButtonOpensTheConfirmationWhoseCancelHidesItAndPlayStartsAtTheFirstSublevel()
	{
		Game.LaunchStored();
		Assert.Contains("Cancel [tap]", Game.Do("click PlayButton", "click Button"));
		Assert.DoesNotContain("ConfirmationWindow", Game.Do("click Cancel"));
		// Set before Play, yet the game shows 0/3, so Play starts over from the first sublevel.
		MasterController.instance.sublevel = 2;
		Assert.Contains("sublevel \"0/3\"", Game.Do("click Button", "click Play"));
	}

	[Fact]
	public void AQuestionCountsDownFifteenSecondsAndTheTimeoutFailsAndCostsALife()
	{
		Game.LaunchStored();
		Assert.Equal("GAME\n  category \"Geography\"\n  sublevel \"0/3\"\n  timeleft \"15\"\n  question \"Capital of Italy?\"\n"
			+ "  button1 \"Paris\" [tap]\n  button2 \"Rome\" [tap]\n  button3 \"Madrid\" [tap]\n", Game.Do("click PlayButton", "click Button", "click Play"));
		// Fourteen one-second frames take the count from 15 to 1.
		Assert.Contains("timeleft \"1\"", Game.Do("wait 14"));
		// The last second fails the question, and one life goes from the default 10.
		Assert.StartsWith("FAILED", Game.Do("wait 1"));
		Assert.Equal(9, MasterController.instance.Life);
	}

	[Fact]
	public void TheRightAnswerShowsTheOKWindowAndStopsTheClockAndAWrongOneCostsALife()
	{
		Game.LaunchStored();
		// After the right answer, 20 seconds leave the clock at 15. A click on button1 after that
		// costs no life.
		string screen = Game.Do("click PlayButton", "click Button", "click Play", "click button2", "wait 20", "click button1");
		Assert.Contains("OKWindow colour 255,255,255\n  Continue [tap]", screen);
		Assert.Contains("timeleft \"15\"", screen);
		Assert.Equal(10, MasterController.instance.Life);
		// Back returns to the map; there a wrong answer fails and costs a life.
		Assert.StartsWith("FAILED", Game.Do("back", "click Button", "click Play", "click button3"));
		Assert.Equal(9, MasterController.instance.Life);
	}

	[Fact]
	public void ContinueBringsTheNextSublevelAndAfterTheLastRaisesTheLevel()
	{
		Game.LaunchStored();
		Assert.Contains("sublevel \"1/3\"", Game.Do("click PlayButton", "click Button", "click Play", "click button2", "click Continue"));
		// Two more right answers finish the third sublevel, which opens ENDGAME and raises the
		// level to 2.
		Assert.StartsWith("ENDGAME", Game.Do("click button2", "click Continue", "click button2", "click Continue"));
		Assert.Equal(2, MasterController.instance.CurrentLevel);
	}

	[Fact]
	public void TheEndOfLevelCongratulatesSavesTheNewLevelAndNextOpensTheMap()
	{
		Game.LaunchStored();
		Game.Do("click PlayButton", "click Button", "click Play");
		// Set after Play, so the next right answer completes the level.
		MasterController.instance.sublevel = 2;
		Assert.Contains("congratmessage \"Congratulation, you completed level 1\"", Game.Do("click button2", "click Continue"));
		Assert.Equal("2", PlayerPrefs.GetString("CurrentLevel"));
		Assert.Contains("Level \"Level 2\"", Game.Do("click nextlevelbutton"));
	}

	[Fact]
	public void FailingShowsTheAnswerRetryReplaysQuitOpensTheMapAndRetryIsHiddenWithoutLives()
	{
		Game.LaunchStored("Life", "2");
		Assert.Equal("FAILED\n  message \"You failed!\"\n  answer \"The answer was : Rome\"\n  description \"Rome has been the capital since 1871.\"\n"
			+ "  retrylevelbutton [tap]\n  quitbutton [tap]\n", Game.Do("click PlayButton", "click Button", "click Play", "click button1"));
		Assert.StartsWith("GAME", Game.Do("click retrylevelbutton"));
		// The second failure leaves no lives, so retry is no longer listed.
		Assert.DoesNotContain("retrylevelbutton", Game.Do("click button1"));
		Assert.StartsWith("MAP", Game.Do("click quitbutton"));
	}

	[Fact]
	public void WithoutLivesPlayOpensTheOutOfLifeScreenWhereBuyingStaysUnpaidUntilASuccess()
	{
		Game.LaunchStored("Life", "0");
		Assert.Equal("OUTOFLIFE\n  BuyButton [tap]\n  BackButton [tap]\n", Game.Do("click PlayButton", "click Button", "click Play"));
		Assert.StartsWith("OUTOFLIFE", Game.Do("click BuyButton"));
		Assert.Equal(0, MasterController.instance.Life);
		Assert.StartsWith("MAP", Game.Do("click BackButton"));
		Game.Do("click Button", "click Play");
		// Only this raise ends the purchase: the next settle shows the map's Lives label at 10.
		GoogleIABManager.RaisePurchaseSucceededForTest();
		Assert.Contains("Lives \"10\"", Player.Settle());
	}

	[Fact]
	public void TheBackKeyQuitsFromStartGoesFromTheMapToStartAndFromEveryOtherScreenToTheMap()
	{
		Game.LaunchStored();
		Assert.Equal(Menu, Game.Do("click PlayButton", "back"));
		Assert.StartsWith("MAP", Game.Do("click PlayButton", "click Button", "click Play", "back"));
		Assert.StartsWith("MAP", Game.Do("click Button", "click Play", "click button1", "back"));
		foreach (SceneMap scene in new SceneMap[] { SceneMap.ENDGAME, SceneMap.OUTOFLIFE }) {
			// These scenes are reached by asking for the load directly; Settle carries it out.
			Application.LoadLevelAsync((int)scene);
			Assert.StartsWith(scene.ToString(), Player.Settle());
			Assert.StartsWith("MAP", Game.Do("back"));
		}
		// MAP goes to START, and back on START the game quits, so Settle prints only quit.
		Assert.Equal("quit\n", Game.Do("back", "back"));
	}

	[Fact]
	public void TheLivesLabelFollowsALossAndALifeComingBackUpToTheMaximum()
	{
		Game.LaunchStored();
		Assert.Contains("Lives \"9\"", Game.Do("click PlayButton", "click Button", "click Play", "click button1", "click quitbutton"));
		// Moves the loss three regeneration intervals into the past. The label still stops at 10.
		MasterController.instance.TimeLifeMissing -= 3 * MasterController.instance.LifeRegenInterval;
		// Five one-second frames let the time-based code catch up.
		Assert.Contains("Lives \"10\"", Game.Do("wait 5"));
		Assert.Equal("10", PlayerPrefs.GetString("Life"));
	}
}
