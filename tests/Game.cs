using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the start program in this process, each test from a clean state.
static class Game
{
	// One stored question, so every draw is this one: the right answer is button2.
	public const string Question = "Capital of Italy?\\0Paris\\0Rome\\0Madrid\\0Geography\\02\\0Rome has been the capital since 1871.";

	// No objects, no controller, no saved prefs (a new working directory), no questions, offline; the given prefs are stored.
	public static void Fresh(params string[] prefs)
	{
		Engine.Reset();
		MasterController.instance = null;
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", "NotReachable");
		QuestionManager.questions = null;
		QuestionManager.questionsleft.Clear();
		for (int i = 0; i < prefs.Length; i += 2) {
			PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		}
	}

	// A new run of the game: no controller yet.
	public static string Launch()
	{
		Engine.Reset();
		MasterController.instance = null;
		Player.Launch();
		return Player.Settle();
	}

	// Launches offline from a clean state with Question and the given prefs stored.
	public static string LaunchStored(params string[] prefs)
	{
		Fresh(prefs);
		PlayerPrefs.SetString("questions", Question);
		return Launch();
	}

	public static string Do(params string[] commands)
	{
		string screen = null;
		foreach (string command in commands) {
			screen = Player.Command(command);
		}
		return screen;
	}

	// Seconds since the base that MasterController stamps lost lives with.
	public static double Now()
	{
		return (DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}
}
