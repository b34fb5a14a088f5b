/*
 * Gives every test a fresh player, run through text commands. Once, the static constructor runs
 * each class constructor in the player's assembly and records every static field that is neither
 * readonly nor const. Each instance then deletes the prefs file and puts those values back before
 * starting the player. Play feeds commands and keeps the latest screen for Shows.
 */
using System ;
using System.Collections ;
using System.Collections.Generic ;
using System.IO ;
using System.Reflection ;
using System.Runtime.CompilerServices ;
using UnityEngine ;
using Xunit ;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh: empty PlayerPrefs and every static at its initial value.
public abstract class PlayerTest {
	static List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>() ;
	protected StringWriter log = new StringWriter() ;
	protected string screen ;

	static PlayerTest () {
		foreach (Type t in typeof(Player).Assembly.GetTypes())
			if (!t.ContainsGenericParameters) {
				RuntimeHelpers.RunClassConstructor(t.TypeHandle) ;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral)
						initial.Add((f, f.GetValue(null))) ;
			}
	}

	protected PlayerTest () {
		File.Delete("PlayerPrefs.txt") ;
		foreach ((FieldInfo f, object value) in initial) {
			// GetValue returned the list object itself, so restoring the field alone would keep
			// items an earlier test added to that same list; clearing it first empties it.
			if (value is IList)
				((IList)value).Clear() ;
			f.SetValue(null, value) ;
		}
		Console.SetOut(log) ;
		screen = Player.Start() ;
	}

	protected string Play (params string[] commands) {
		foreach (string command in commands)
			screen = Player.Run(command) ;
		return screen ;
	}

	// From the main menu into a level with the challenge.
	protected string Level (string level = "Forest", string challenge = "Ring10") {
		return Play("send LogoScreenManager On" + level + "Select", "send SelectChallengeManager On" + challenge + "Click") ;
	}

	// Whether the screen has this exact line.
	protected bool Shows (params string[] lines) {
		// Each argument must equal a whole screen line, so text that only appears inside a longer
		// line does not count.
		return Array.TrueForAll(lines, line => Array.IndexOf(screen.Split('\n'), line) >= 0) ;
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>() ;
	}
}
