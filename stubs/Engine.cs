// Stand-in for the engine's frame, which the start program and the tests call: it runs the scripts'
// Awake, Start, Update, invokes, coroutines and LateUpdate, and loads the scene asked for at the frame's end.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	public class Invoke
	{
		public MonoBehaviour target;
		public string method;
		public double due;
		public float rate;

		public Invoke(MonoBehaviour target, string method, double due, float rate)
		{
			this.target = target; this.method = method; this.due = due; this.rate = rate;
		}
	}

	public static double time;
	public static bool escapeDown;
	public static bool quit;
	public static int pendingLevel = -1;
	// Builds the objects of the scene with the given index; the start program sets it.
	public static System.Action<int> sceneBuilder;
	internal static List<Invoke> invokes = new List<Invoke>();
	internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

	public static bool coroutinesRunning { get { return coroutines.Count > 0; } }

	public static List<GameObject> objects { get { return GameObject.all; } }

	static MethodInfo Method(object target, string method)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	// Calls the named method, of any access, as the engine finds a script's messages; null when there is none.
	public static object Call(object target, string method)
	{
		MethodInfo info = Method(target, method);
		return info == null ? null : info.Invoke(target, null);
	}

	public static bool Receives(GameObject go, string method)
	{
		foreach (Component component in go.components) {
			if (component is MonoBehaviour && Method(component, method) != null) return true;
		}
		return false;
	}

	// Sends the message to every script on the object, as a tap sends OnClick.
	public static void Send(GameObject go, string method)
	{
		foreach (Component component in go.components.ToArray()) {
			if (component is MonoBehaviour) Call(component, method);
		}
	}

	// One frame of the given length; true when it ended by loading a scene.
	public static bool Step(float seconds)
	{
		time += seconds;
		// Coroutines started in this frame resume from the next one.
		KeyValuePair<MonoBehaviour, IEnumerator>[] running = coroutines.ToArray();
		List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		foreach (GameObject go in GameObject.all.ToArray()) {
			foreach (Component component in go.components) {
				if (component is MonoBehaviour && go.activeInHierarchy) behaviours.Add((MonoBehaviour)component);
			}
		}
		foreach (MonoBehaviour behaviour in behaviours) {
			if (!behaviour.started) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours) Call(behaviour, "Update");
		foreach (Invoke invoke in invokes.ToArray()) {
			if (invoke.due <= time) {
				invoke.due += invoke.rate;
				Call(invoke.target, invoke.method);
			}
		}
		foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in running) {
			if (!routine.Value.MoveNext()) coroutines.Remove(routine);
		}
		foreach (MonoBehaviour behaviour in behaviours) Call(behaviour, "LateUpdate");
		if (pendingLevel < 0) return false;
		// The load ends every object not kept by DontDestroyOnLoad, with its invokes and coroutines.
		foreach (GameObject go in GameObject.all) {
			if (go.kept) continue;
			foreach (Component component in go.components.ToArray()) Component.Destroy(component);
		}
		GameObject.all.RemoveAll(delegate(GameObject go) { return !go.kept; });
		invokes.RemoveAll(delegate(Invoke invoke) { return !GameObject.all.Contains(invoke.target.gameObject); });
		coroutines.RemoveAll(delegate(KeyValuePair<MonoBehaviour, IEnumerator> routine) { return !GameObject.all.Contains(routine.Key.gameObject); });
		Application.loadedLevel = pendingLevel;
		pendingLevel = -1;
		sceneBuilder(Application.loadedLevel);
		return true;
	}

	// Ends every object, invoke, coroutine and request, and sets the clock back, so that a test begins from a clean state.
	public static void Reset()
	{
		GameObject.all.Clear();
		invokes.Clear();
		coroutines.Clear();
		time = 0;
		escapeDown = quit = false;
		pendingLevel = -1;
		Camera.main = null;
	}
}
