// Stand-in for the Unity engine: a plain replacement, not Unity. It holds only the members that the
// scripts of src/ call, and a small frame driver (Engine) that the example host runs. It draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		// Takes effect at the end of the frame.
		public static void Destroy (Object o) { if (o != null) Engine.doomed.Add (o); }
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		// As in Unity, a destroyed object can't be used.
		public GameObject gameObject { get { return this ? this : throw new InvalidOperationException (name + " has been destroyed"); } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name); }
		public static GameObject FindWithTag (string tag) { return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Camera : Behaviour {}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) { Console.WriteLine (message); }
		// Calls the named method after that many seconds of scaled game time.
		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Engine.time + time)); }
		public bool IsInvoking (string methodName) { return Engine.invokes.Any (i => i.target == this && i.method == methodName); }
	}

	public class Texture2D : Object {}
	public class AudioClip : Object {}
	public class GUISkin : Object { public GUIStyle[] customStyles; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState (); public int fontSize; }
	public class GUIStyleState { public Color textColor; }

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum KeyCode { None, Escape }
	public enum AndroidActivityIndicatorStyle { Large }

	public static class Time { public static float timeScale = 1; }
	public static class Screen { public static int width = 1920, height = 1080; }
	public static class Input { public static bool GetKeyDown (KeyCode key) { return Engine.keyDown == key; } }

	public static class GUI
	{
		public static GUISkin skin;
		public static void Label (Rect position, string text, GUIStyle style) { Engine.labels.Add (text); }
		// True in the frame in which the host taps a point inside position.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Engine.tap is var (x, y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	// Values live in memory; Save writes them to a file in the working folder, read back at the next start.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs = File.Exists (file)
			? File.ReadLines (file).Select (l => l.Split ('\t', 3)).ToDictionary (p => p[1], p => p[0] == "i" ? (object)int.Parse (p[2]) : p[2])
			: new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
		public static void Save () { File.WriteAllLines (file, prefs.Select (p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value)); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// Loads at the end of the frame.
		public static void LoadLevel (int index) { Engine.nextLevel = index; }
		public static void LoadLevel (string name) { LoadLevel (Array.IndexOf (Engine.scenes, name)); }
		public static void OpenURL (string url) { MonoBehaviour.print ("OpenURL " + url); Engine.openedURL = url; }
		public static void Quit () { Engine.quit = true; }
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle value) { style = value; }
		public static void StartActivityIndicator () { MonoBehaviour.print ("Loading spinner on: " + style); Engine.spinner = style; }
	}

	// Does the engine's part for the host: loads scenes through the host's builder and runs frames.
	public static class Engine
	{
		public static string[] scenes;
		public static Action<string> buildScene;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> labels = new List<string> ();
		public static KeyCode keyDown;
		public static (float x, float y)? tap;
		public static bool quit;
		public static string openedURL;
		public static AndroidActivityIndicatorStyle? spinner;
		internal static float time;
		internal static int? nextLevel;
		internal static List<Object> doomed = new List<Object> ();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		// The old scene's objects and their pending Invokes go; statics, Time.timeScale and PlayerPrefs stay.
		public static void LoadLevel (int index)
		{
			objects.ForEach (o => o.destroyed = true);
			objects.Clear ();
			invokes.Clear ();
			started.Clear ();
			nextLevel = null;
			Application.loadedLevel = index;
			buildScene (scenes[index]);
		}

		// act is the host's input for this frame (a button press, the gameplay), run before Update as Unity's input is.
		public static void Frame (float deltaTime, Action act = null)
		{
			time += deltaTime * Time.timeScale;
			labels.Clear ();
			foreach (MonoBehaviour b in Live ())
				if (started.Add (b))
					Call (b, "Start");
			act?.Invoke ();
			foreach (MonoBehaviour b in Live ().Where (started.Contains))
				Call (b, "Update");
			foreach (var i in invokes.Where (i => i.due <= time).ToList ()) {
				invokes.Remove (i);
				if (i.target)
					Call (i.target, i.method);
			}
			foreach (MonoBehaviour b in Live ().Where (started.Contains))
				Call (b, "OnGUI");
			foreach (Object o in doomed) {
				o.destroyed = true;
				if (o is GameObject g) {
					objects.Remove (g);
					g.components.ForEach (c => c.destroyed = true);
				}
			}
			doomed.Clear ();
			if (nextLevel is int level)
				LoadLevel (level);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		static void Call (MonoBehaviour target, string method)
		{
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
		}
	}
}
