using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: loads 1_Main_Scene (or the scene named on the command line), runs the frame loop at
/// 60 frames a simulated second and plays each scene it comes to, until the game quits.
/// </summary>
public static class Program {
	public static void Main(string[] args){
		Scenes.Register ();
		Engine.LoadScene (args.Length > 0 ? args [0] : "1_Main_Scene");
		while (!Engine.quit) {
			string scene = Engine.LoadedScene;
			Scenes.Table [scene].play ();
			Report (scene);
			for (int i = 0; i < 30 * Engine.FramesPerSecond && Engine.LoadedScene == scene && !Engine.quit; i++) Engine.Frame ();
			if (Engine.LoadedScene == scene && !Engine.quit) throw new InvalidOperationException (scene + " loaded no other scene");
		}
		Console.WriteLine ("-- quit");
	}

	/// <summary>One line of what the scene left.</summary>
	static void Report(string scene){
		int saved = PlayerPrefs.GetInt ("unlockLevel", 0);
		var texts = Object.FindObjectsOfType<Text> ().Select (t => t.text).Concat (Object.FindObjectsOfType<tk2dTextMesh> ().Select (t => t.text));
		Console.WriteLine ($"-- left {scene}: unlockLevel {GameSaveData.Instance.unlockLevel}, saved {(saved == 0 ? "nothing" : "unlockLevel " + saved)}, " +
			$"itemcount {GameManager.Instance.itemcount}, score {SocreCounter.score}, texts [{string.Join (" | ", texts.Where (t => t != ""))}]");
	}
}
