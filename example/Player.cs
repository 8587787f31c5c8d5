// The start program: it does the engine's part for the game's scripts. It builds each scene's objects as
// the scene files would (art is blank), reads commands (click NAME, back, wait SECONDS) and prints the
// settled screen after each.
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps no state of its own: every method works on Engine's static fields, GameObject.all and
/// Camera.main, so Launch must run before Settle, Command or Shown, and the tests call these
/// methods directly.
/// </summary>
public static class Player
{
	public static void Main()
	{
		// Launch only asks for the load: the first frame of Settle builds START, and the next
		// frame runs its scripts' Start.
		Launch();
		Console.Write(Settle());
		string line;
		// Stops at the end of input, or once a command has led to Application.Quit. In that case
		// Settle has already printed the quit screen.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.Write(Command(line));
		}
	}

	// The engine's start: the start scene at the end of the first frame.
	public static void Launch()
	{
		// Must be set before any frame that ends a load, because Engine.Step calls it without a
		// null check.
		Engine.sceneBuilder = Build;
		Application.LoadLevelAsync((int)SceneMap.START);
	}

	public static string Command(string line)
	{
		// A limit of two keeps spaces inside the name, so "click Play Button" targets "Play
		// Button". An empty or blank line gives one empty word and falls through to the usage
		// text.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		float seconds;
		if (words[0] == "click" && words.Length == 2) {
			GameObject target = GameObject.Find(words[1]);
			// Find skips inactive objects, and Shown also rejects active ones parked off-screen,
			// so a hidden window's buttons can't be clicked. Nothing else runs in that case, not
			// even a frame.
			if (target == null || !Shown(target)) {
				return words[1] + " is not shown\n";
			}
			// Calls OnClick on the target's scripts at once, outside any frame. The Settle below
			// then runs the frames that carry out what the click asked for, such as a scene load.
			Engine.Send(target, "OnClick");
		} else if (words[0] == "back") {
			// Held for exactly one zero-length frame, so Input.GetKeyDown reports it only to that
			// frame's Update calls.
			Engine.escapeDown = true;
			Engine.Step(0);
			Engine.escapeDown = false;
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds)) {
			// Time advances in steps of at most one second: wait 2.5 runs frames of 1, 1 and 0.5.
			// A count of zero or less runs no frame before Settle.
			for (float left = seconds; left > 0; left -= 1) {
				Engine.Step(Math.Min(left, 1));
			}
		} else {
			return "commands: click NAME, back, wait SECONDS\n";
		}
		return Settle();
	}

	// Runs frames until no scene load and no coroutine is under way, then prints the screen.
	public static string Settle()
	{
		// The first Step always runs, even with nothing pending, which gives new scripts their
		// Start. The loop goes on while a frame ended in a load or a coroutine remains, up to 20
		// frames. Step(0) adds no time, so no invoke due later fires here.
		for (int frame = 0; frame < 20 && (Engine.Step(0) || Engine.coroutinesRunning); frame++) {
		}
		if (Engine.quit) {
			return "quit\n";
		}
		// The first line is the loaded level's SceneMap name, e.g. MAP.
		StringBuilder screen = new StringBuilder(((SceneMap)Application.loadedLevel) + "\n");
		foreach (GameObject go in Engine.objects) {
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			bool tap = Engine.Receives(go, "OnClick");
			// Only labels, sprites and objects with an OnClick method are listed, and only when
			// Shown. A GlobalButton has just its OnClick, so it prints as "PlayButton [tap]".
			if ((label != null || sprite != null || tap) && Shown(go)) {
				screen.Append("  " + go.name);
				if (label != null) screen.Append(" \"" + label.text + "\"");
				// Channels are scaled from 0..1 to 0..255, so the default white (1, 1, 1) prints
				// as 255,255,255.
				if (sprite != null) screen.Append(" colour " + Math.Round(sprite.color.r * 255) + "," + Math.Round(sprite.color.g * 255) + "," + Math.Round(sprite.color.b * 255));
				screen.Append(tap ? " [tap]\n" : "\n");
			}
			UIViewport viewport = go.GetComponent<UIViewport>();
			// Viewport rects are printed even for objects that are not Shown.
			if (viewport != null) {
				Rect rect = viewport.camera.rect;
				screen.Append("  viewport rect " + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + "\n");
			}
		}
		return screen.ToString();
	}

	// Active, and on the screen through Camera.main.
	public static bool Shown(GameObject go)
	{
		// Throws while no scene has been built, since Camera.main is null then. An object at (0,
		// -100) under Build's camera lands at (240, 300), inside the 480 by 800 screen.
		Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position);
		return go.activeInHierarchy && point.x >= 0 && point.x <= UnityEngine.Screen.width && point.y >= 0 && point.y <= UnityEngine.Screen.height;
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// T's Awake runs inside AddComponent, before the caller sets any of its fields. Its Start
	/// waits for the next Engine.Step, by which time Build has wired the scene.
	/// </summary>
	static GameObject Make<T>(string name, GameObject parent, float x, float y) where T : Component, new()
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<T>();
		return go;
	}

	// Each scene is a root holding Camera/Anchor/Panel; the camera is the main one.
	static void Build(int level)
	{
		// The start scene holds the controller, made first so that its Start runs before the scene's others.
		if (level == (int)SceneMap.START) new GameObject("MasterController").AddComponent<MasterController>();
		GameObject root = new GameObject(((SceneMap)level).ToString());
		GameObject cam = Make("Camera", root, 0, 0);
		Camera.main = cam.AddComponent<Camera>();
		// Half of the 800-pixel height, 400, so WorldToScreenPoint maps one world unit to one
		// pixel.
		Camera.main.orthographicSize = UnityEngine.Screen.height / 2f;
		GameObject panel = Make("Panel", Make("Anchor", cam, 0, 0), 0, 0);
		// A level outside these cases gets only Camera, Anchor and Panel.
		switch ((SceneMap)level) {
		case SceneMap.START:
			Make<GlobalButton>("PlayButton", panel, 0, 0);
			Make<GlobalButton>("FriendsButton", panel, 0, -100);
			// Updater and UpdaterFailed both sit at the centre, so only their active state decides
			// which one Settle lists.
			Make<UISprite>("Updater", panel, 0, 0);
			Make<UISprite>("UpdaterFailed", panel, 0, 0);
			// Added after the buttons and sprites, so they already exist when its Awake runs.
			root.AddComponent<StartManager>();
			break;
		case SceneMap.MAP:
			Make<UITiledSprite>("Background", panel, 0, 0);
			GameObject map = Make<UIPanel>("MapPanel", panel, 0, 0);
			// A clip area the size of the 480 by 800 screen.
			map.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
			for (int i = 1; i <= 41; i++) {
				// Markers stand 200 units apart in one row: position1 at x 0, position41 at x
				// 8000.
				GameObject marker = Make<UISprite>("position" + i, map, (i - 1) * 200, 0);
				marker.AddComponent<UILabel>();
				marker.AddComponent<LevelMapDisplay>();
				marker.AddComponent<PositionLevelDisplay>();
			}
			// At (-999, -999) the window lies 759 pixels past the screen's left edge, so neither
			// it nor its Cancel and Play children are Shown until a script moves it.
			GameObject window = Make<UISprite>("ConfirmationWindow", panel, -999, -999);
			Make<CancelLevelButton>("Cancel", window, -60, -40);
			Make<PlayLevelButton>("Play", window, 60, -40);
			// Button lies under MapPanel, so it moves with the markers.
			Make<ButtonLevel>("Button", map, 0, 0).GetComponent<ButtonLevel>().confirmationWindow = window;
			Make<UILabel>("Level", panel, 0, 350).AddComponent<LevelDisplay>();
			Make<UILabel>("Lives", panel, 0, 320).AddComponent<LifeScore>();
			Make<UILabel>("Sublevels", panel, 0, 290).AddComponent<SublevelDisplay>();
			root.AddComponent<MapBusiness>().MapPanel = map;
			// A second camera under the root. Camera.main stays the first one, and the UIViewport
			// reads this camera's rect.
			GameObject viewportCamera = Make<Camera>("ViewportCamera", root, 0, 0);
			UIViewport viewport = viewportCamera.AddComponent<UIViewport>();
			viewport.topLeft = Make("TopLeft", panel, -240, 300).transform;
			viewport.bottomRight = Make("BottomRight", panel, 240, -400).transform;
			break;
		case SceneMap.GAME:
			// The fields below are set after AddComponent, so GameController's Awake sees them
			// unset.
			GameController game = root.AddComponent<GameController>();
			game.categorylabel = Make<UILabel>("category", panel, 0, 350);
			game.sublevel = Make<UILabel>("sublevel", panel, 0, 320);
			game.timeleft = Make<UILabel>("timeleft", panel, 0, 290);
			game.question = Make<UILabel>("question", panel, 0, 200);
			game.button1 = Make<UILabel>("button1", panel, 0, 100);
			game.button2 = Make<UILabel>("button2", panel, 0, 0);
			game.button3 = Make<UILabel>("button3", panel, 0, -100);
			game.button1.AddComponent<AnswerButton>().answer = 1;
			game.button2.AddComponent<AnswerButton>().answer = 2;
			game.button3.AddComponent<AnswerButton>().answer = 3;
			// Parked off-screen like the confirmation window, with Continue inside it.
			game.OKwindowobject = Make<UISprite>("OKWindow", panel, -999, -999);
			Make<ContinueButton>("Continue", game.OKwindowobject, 0, -50);
			break;
		case SceneMap.ENDGAME:
			Make<UILabel>("congratmessage", panel, 0, 100);
			Make<GlobalButton>("nextlevelbutton", panel, 0, 0);
			root.AddComponent<EndGame>();
			break;
		case SceneMap.FAILED:
			Make<UILabel>("message", panel, 0, 200);
			Make<UILabel>("answer", panel, 0, 150);
			Make<UILabel>("description", panel, 0, 100);
			Make<GlobalButton>("retrylevelbutton", panel, 0, 0);
			Make<GlobalButton>("quitbutton", panel, 0, -100);
			root.AddComponent<FailedGame>();
			break;
		case SceneMap.OUTOFLIFE:
			Make<BuyLifeButton>("BuyButton", panel, 0, 0);
			root.AddComponent<OutOfLifeBusiness>().backButton = Make<GlobalButton>("BackButton", panel, 0, -100);
			break;
		}
	}
}
