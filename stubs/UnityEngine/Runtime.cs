// Stand-in for Unity's runtime services: time, input, saved prefs and level loading; the player runs the frames.
using System ;
using System.Collections.Generic ;
using System.IO ;
using System.Linq ;

namespace UnityEngine {

	public static class Time {
		internal static double now ;
		public static float timeScale = 1 ;
		public static float time { get { return (float)now ; } }
		public static float deltaTime { get ; internal set ; }
	}

	public static class Input {
		// held: down since the frame before.
		internal static bool mouse, held ;

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouse && !held ;
		}
	}

	// Kept in a plain text file in the working directory, so values last from one run to the next.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt" ;
		static Dictionary<string, int> prefs ;

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>() ;
				return prefs ;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			int value ;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue ;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value ;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)) ;
		}
	}

	// A level asked for loads at the end of the frame; the player builds it.
	public static class Application {
		internal static string[] levels ;
		internal static string loading ;
		internal static bool quit ;
		public static string loadedLevelName ;

		// This machine's: the player runs on Linux, not Android.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer ;

		public static void LoadLevel (string name) {
			if (Array.IndexOf(levels, name) < 0)
				Debug.Log("Level '" + name + "' couldn't be loaded") ;
			else
				loading = name ;
		}

		public static void LoadLevel (int index) {
			LoadLevel(levels[index]) ;
		}

		public static void LoadLevelAsync (string name) {
			LoadLevel(name) ;
		}

		public static void Quit () {
			quit = true ;
		}
	}
}
