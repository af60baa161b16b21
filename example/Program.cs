// The example host: does the engine's part for the game's scripts on the Unity stand-in. It builds each
// scene in code, runs frames of 0.1 s and takes one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static readonly string[] scenes = { "Menu", "LevelSelection", "Mission1", "Mission2", "Mission3", "Mission4", "Mission5" };
	static readonly int[] killedzombies = { 2, 4, 5, 7, 9 };

	public static void Load (int index)
	{
		Engine.scenes = scenes;
		Engine.buildScene = Build;
		Engine.LoadLevel (index);
	}

	public static void Build (string scene)
	{
		Menu menu = new GameObject ("Menu").AddComponent<Menu> ();
		if (scene == "Menu") {
			Wire (menu);
			menu.gameObject.AddComponent<QuitPrompt> ();
			menu.gameObject.AddComponent<AdsStartupScreen> ();
		} else if (scene == "LevelSelection") {
			Wire (new GameObject ("Level_unlocking").AddComponent<Level_unlocking> ());
		} else {
			Gui_controller gui = Wire (new GameObject ("Gui_controller").AddComponent<Gui_controller> ());
			gui.killedzombies = killedzombies[Array.IndexOf (scenes, scene) - 2];
			gui.hideadMobInt.AddComponent<AdmobIntHide> ();
			gui.player.tag = "Player";
			gui.customskin.customStyles = new[] { new GUIStyle (), new GUIStyle () };
			new GameObject ("AS_ActionCamera").AddComponent<Camera> ().enabled = false;
			new GameObject ("civilian").tag = "human";
			new GameObject ("zombie").tag = "Zombie";
		}
	}

	// Gives each public GameObject field an object of its name, and each other public field of a
	// class that the scene holds (styles, skin, textures, sounds) a blank one.
	static T Wire<T> (T script)
	{
		foreach (FieldInfo f in typeof (T).GetFields ().Where (f => !f.IsStatic && f.FieldType.IsClass && f.FieldType != typeof (string) && !f.FieldType.IsSubclassOf (typeof (Component))))
			f.SetValue (script, f.FieldType == typeof (GameObject) ? new GameObject (f.Name) : Activator.CreateInstance (f.FieldType));
		return script;
	}

	// Runs one command and returns the line that the host prints for it.
	public static string Run (string command)
	{
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		MethodInfo button = words.Length == 1 ? typeof (Menu).GetMethod (words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
		int frames = 1;
		Action act = null;
		if (button != null)
			act = () => button.Invoke (Engine.objects.Select (o => o.GetComponent<Menu> ()).First (m => m), null);
		else if (command == "Escape")
			Engine.keyDown = KeyCode.Escape;
		else if (words.Length == 3 && words[0] == "tap")
			Engine.tap = (float.Parse (words[1]), float.Parse (words[2]));
		else if (command == "zombie")
			act = () => Gui_controller.zombieskilled++;
		else if (command == "gameover")
			act = () => Gui_controller.gameOver = true;
		else if (command == "civiliankilled")
			act = () => Gui_controller.functioncall = true;
		else if (words.Length == 2 && words[0] == "wait")
			frames = (int)Math.Round (float.Parse (words[1]) / 0.1f);
		else
			return "unknown command: " + command;
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame (0.1f, i == 0 ? act : null);
			Engine.keyDown = KeyCode.None;
			Engine.tap = null;
		}
		return scenes[Application.loadedLevel] + " timeScale=" + Time.timeScale + " banner=" + AdsManager.bannerShown + " interstitials=" + AdsManager.interstitialsShown
			+ " labels=[" + string.Join (", ", Engine.labels.Select (l => l.Trim ())) + "] active=[" + string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)) + "]";
	}

	static void Main ()
	{
		Load (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line.Trim ()));
	}
}
