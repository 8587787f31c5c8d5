// Stand-in for the Unity engine (UnityEngine): the scene objects, values and services that the game's
// scripts call, and no more. The frame that runs the scripts is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		// Set when the component is destroyed, by Destroy or by the load of another scene.
		internal bool destroyed;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Takes effect at once here, calling OnDestroy and dropping the component from its object,
		/// whereas Unity delays destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Component component)
		{
			Engine.Call(component, "OnDestroy");
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Camera camera { get { return GetComponent<Camera>(); } }

		public static void DontDestroyOnLoad(Component component)
		{
			component.gameObject.kept = true;
		}

		/// <summary>
		/// Engine.Step resumes the routine every frame without reading what it yields, so a
		/// WaitForSeconds lasts one frame here, unlike Unity.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
			if (routine.MoveNext()) {
				Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
			}
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke(this, methodName, Engine.time + time, repeatRate));
		}
	}

	public class GameObject
	{
		// Every object of the loaded scenes, in the order they were made.
		internal static List<GameObject> all = new List<GameObject>();

		public string name;
		public Transform transform;
		internal bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in all) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag: activation calls no Awake or OnEnable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy) {
				Engine.Call(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add(this);
			}
		}

		/// <summary>
		/// Sums the local offsets only, ignoring rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/')) {
				current = current.children.Find(delegate(Transform child) { return child.name == part; });
				if (current == null) return null;
			}
			return current;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}
	}

	public class Camera : Component
	{
		public static Camera main;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		// An orthographic projection: orthographicSize world units fill half the screen's height.
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 offset = point - transform.position;
			float scale = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + offset.x * scale, Screen.height / 2f + offset.y * scale, offset.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x; this.y = y; this.z = z; this.w = w;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
	}

	public enum ScreenOrientation { Portrait }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum KeyCode { Escape }

	// A phone's portrait screen of fixed size.
	public static class Screen
	{
		public const int width = 480;
		public const int height = 800;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static int loadedLevel;

		// The load happens at the end of the current frame, as in the engine.
		public static void LoadLevelAsync(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		// The setting INTERNET_REACHABILITY names a NetworkReachability value; unset, the local network is reachable.
		public static NetworkReachability internetReachability
		{
			get {
				string setting = System.Environment.GetEnvironmentVariable("INTERNET_REACHABILITY");
				return string.IsNullOrEmpty(setting) ? NetworkReachability.ReachableViaLocalAreaNetwork
					: (NetworkReachability)System.Enum.Parse(typeof(NetworkReachability), setting);
			}
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			// The key argument is ignored: any key reads as the back key's state.
			return Engine.escapeDown;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	// Each key is a file in the folder PlayerPrefs of the working directory, so a later run reads it back.
	public static class PlayerPrefs
	{
		static string PathOf(string key) { return Path.Combine("PlayerPrefs", key); }

		public static bool HasKey(string key) { return File.Exists(PathOf(key)); }
		public static string GetString(string key) { return HasKey(key) ? File.ReadAllText(PathOf(key)) : ""; }
		/// <summary>
		/// A missing key gives the empty string here, so this throws a FormatException where Unity
		/// returns 0.
		/// </summary>
		public static int GetInt(string key) { return int.Parse(GetString(key)); }
		public static float GetFloat(string key) { return float.Parse(GetString(key), CultureInfo.InvariantCulture); }

		public static void SetString(string key, string value)
		{
			Directory.CreateDirectory("PlayerPrefs");
			File.WriteAllText(PathOf(key), value);
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}

	// A GET of the URL through .NET's HTTP client, which follows the http_proxy setting.
	public class WWW
	{
		public string text = "";
		// Null when the GET succeeded, else why it failed.
		public string error;

		/// <summary>
		/// The GET completes inside the constructor and blocks, whereas Unity's WWW downloads in
		/// the background.
		/// </summary>
		public WWW(string url)
		{
			try {
				using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient()) {
					text = client.GetStringAsync(url).Result;
				}
			} catch (System.Exception e) {
				error = e.Message;
				Debug.Log("WWW " + url + ": " + e.Message);
			}
		}
	}

	public class ExecuteInEditMode : System.Attribute { }

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type type) { }
	}
}
