/*
 * Tests the game's rules: sublevel counts per level, parsing and drawing questions without
 * repeats, losing lives and getting them back over time and across launches, and sizing a viewport
 * camera from two corner transforms. Each test after the first calls Game.Fresh first, because
 * QuestionManager and MasterController keep static state from one test to the next.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void LevelOneHasThreeSublevelsAndLevelsPastTheTableTwenty()
	{
		LevelBusiness levels = new LevelBusiness();
		Assert.Equal(3, levels.GetSubLevelCount(1));
		Assert.Equal(20, levels.GetSubLevelCount(60));
	}

	[Fact]
	public void QuestionsAreReadByPartAndEachIsDrawnOnceBeforeAnyRepeats()
	{
		Game.Fresh();
		// The parts are split on a backslash followed by zero, in this order: question, three
		// answers, category, the id of the right answer, then the description. Id 3 picks the
		// third answer, "c".
		QuestionManager.questions = new string[] { "Q\\0a\\0b\\0c\\0cat\\03\\0why" };
		QuestionManager manager = new QuestionManager();
		manager.generateQuestion();
		Assert.Equal(new string[] { "Q", "a", "b", "c", "cat", "why" }, new string[] { manager.getQuestion(), manager.getAnswer1(), manager.getAnswer2(), manager.getAnswer3(), manager.getCategory(), manager.getDescription() });
		Assert.Equal(3, manager.getRealAnswerID());
		Assert.Equal("c", manager.getRealAnswer());
		QuestionManager.questions = new string[] { "1", "2", "3" };
		HashSet<string> drawn = new HashSet<string>();
		for (int i = 0; i < 3; i++) {
			drawn.Add(manager.generateQuestion());
		}
		Assert.Equal(3, drawn.Count);
		// The pool is empty after three draws, so this fourth draw refills it with all three
		// questions and takes one, which leaves two.
		manager.generateQuestion();
		Assert.Equal(2, QuestionManager.questionsleft.Count);
	}

	[Fact]
	public void ALossFromFullStampsTheTimeAndLivesComeBackOnePerIntervalAcrossLaunches()
	{
		Game.Fresh();
		Game.Launch();
		MasterController master = MasterController.instance;
		master.Life--;
		master.Life--;
		Assert.InRange(Game.Now() - master.TimeLifeMissing, 0, 5);
		Assert.True(PlayerPrefs.HasKey("LifeRegenTime"));
		Assert.Equal("8", PlayerPrefs.GetString("Life"));
		// This moves the loss stamp back by more than one interval, so one life comes back within
		// the next two steps.
		master.TimeLifeMissing -= master.LifeRegenInterval + 1;
		Engine.Step(0);
		Engine.Step(0);
		Assert.Equal(9, master.Life);
		// Away for one interval and a bit since the loss: one life is back at the next launch, and only one.
		PlayerPrefs.SetFloat("LifeRegenTime", (float)(Game.Now() - 1300));
		PlayerPrefs.SetInt("Life", 7);
		Game.Launch();
		Assert.Equal(8, MasterController.instance.Life);
		// Launching again right away adds no life, so time that was already counted is not counted
		// twice.
		Game.Launch();
		Assert.Equal(8, MasterController.instance.Life);
	}

	[Fact]
	public void TheViewportCameraTakesItsRectAndSizeFromTheTwoCorners()
	{
		Game.Fresh();
		GameObject screen = new GameObject("Camera");
		Camera.main = screen.AddComponent<Camera>();
		Camera.main.orthographicSize = 400;
		GameObject topLeft = new GameObject("TopLeft");
		topLeft.transform.position = new Vector3(-120, 200, 0);
		GameObject bottomRight = new GameObject("BottomRight");
		bottomRight.transform.position = new Vector3(120, -200, 0);
		GameObject viewportCamera = new GameObject("Viewport");
		Camera camera = viewportCamera.AddComponent<Camera>();
		UIViewport viewport = viewportCamera.AddComponent<UIViewport>();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		Engine.Step(0);
		// With a main size of 400 the screen is 800 units tall, so corners at y 200 and -200 cover
		// the middle half: y 0.25, height 0.5.
		Assert.True(camera.rect == new Rect(0.25f, 0.25f, 0.5f, 0.5f));
		Assert.Equal(0.5f, camera.orthographicSize);
	}
}
