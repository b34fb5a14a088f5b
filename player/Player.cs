// The console player: does Unity's part for the scripts in src/ (builds each scene's objects, runs frames, takes typed input).
using System ;
using System.Collections.Generic ;
using System.Globalization ;
using System.Linq ;
using UnityEngine ;

public static partial class Player {
	/// <summary>
	/// Seconds per frame at timeScale 1; "wait" turns seconds into frames with it, so wait 2.5
	/// means 25 frames.
	/// </summary>
	public const float step = 0.1f ;
	/// <summary>
	/// Whether the button stays down between commands; each frame ends by setting Input.mouse and
	/// Input.held back to it, which is how a tap lasts exactly one frame.
	/// </summary>
	static bool hold ;
	const string usage = "commands: send <object> <message> [arg] | wait <seconds> | tap | hold | release | trigger|collide|leave <object> <tag> | move <tag> <x> <y> <z> | load <scene> | quit" ;

	static void Main () {
		Console.WriteLine(Start()) ;
		string line ;
		// Stops on Application.Quit, at the end of input or on a quit line, which never reaches
		// Run.
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Run(line)) ;
	}

	// Loads scene 0 and returns its screen.
	public static string Start () {
		// Invariant culture makes float.Parse read "0.4" and floats print with a dot whatever the
		// machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture ;
		Application.levels = levels ;
		Application.LoadLevel(0) ;
		// LoadLevel only marks level 0 as loading; this frame's Load builds it and then runs the
		// scene's first frame.
		Frame() ;
		return Screen() ;
	}

	// Runs one command, then a frame (and more while a level loads), and returns the screen.
	public static string Run (string line) {
		// Splits on any whitespace; an empty line leaves w empty, so w[0] throws into the catch
		// and the usage comes back.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) ;
		try {
			switch (w[0]) {
			case "send":
				// An optional "true" or "false" goes as a bool and anything else through
				// float.Parse, so "0.4" arrives as 0.4f and a word ends in the catch.
				Active(w[1]).SendMessage(w[2], w.Length < 4 ? null : w[3] == "true" || w[3] == "false" ? (object)(w[3] == "true") : float.Parse(w[3])) ;
				break ;
			case "wait":
				// One frame fewer than the rounded count, because the Frame after the switch adds
				// the last: wait 2.5 runs 24 here plus 1, and wait 0 still runs one.
				for (int i = (int)Math.Round(float.Parse(w[1]) / step) ; i > 1 ; i--)
					Frame() ;
				break ;
			case "tap":
				Input.mouse = true ;
				break ;
			case "hold":
			case "release":
				Input.mouse = hold = w[0] == "hold" ;
				break ;
			case "trigger":
				// A tag with no active object gives null from FindWithTag, and the resulting
				// exception lands in the catch.
				Active(w[1]).SendMessage("OnTriggerEnter", GameObject.FindWithTag(w[2]).collider) ;
				break ;
			case "collide":
			case "leave":
				Active(w[1]).SendMessage(w[0] == "collide" ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = GameObject.FindWithTag(w[2]) }) ;
				break ;
			case "move":
				GameObject.FindWithTag(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])) ;
				break ;
			case "load":
				Application.LoadLevel(w[1]) ;
				break ;
			default:
				return usage ;
			}
		}
		catch (Exception e) {
			// On a failed command no frame runs, but anything changed before the throw stays
			// changed.
			return e.Message + "\n" + usage ;
		}
		Frame() ;
		return Screen() ;
	}

	static GameObject Active (string name) {
		GameObject o = GameObject.Find(name) ;
		if (o == null)
			throw new ArgumentException("no active object " + name) ;
		return o ;
	}

	// One frame: Start on new scripts, then Update on all, on active objects; a level asked for loads after it.
	static void Frame () {
		do {
			// With timeScale 0, deltaTime is 0 and Time.now stands still, so frames keep running
			// while the game is paused.
			Time.deltaTime = step * Time.timeScale ;
			Time.now += Time.deltaTime ;
			// Components are taken once per pass; any added during it get their Start in the next
			// pass.
			Component[] live = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray() ;
			foreach (Component c in live)
				if (!c.started && !c.destroyed) {
					c.started = true ;
					c.Call("Start", null) ;
				}
			// Rechecked because a Start or Update earlier in the pass may have destroyed a
			// component or deactivated its object.
			foreach (Component c in live)
				if (!c.destroyed && c.gameObject.activeInHierarchy)
					c.Call("Update", null) ;
			// During a frame, held still has the previous frame's state, so while holding
			// GetMouseButtonDown is true only in the hold's first frame.
			Input.held = Input.mouse = hold ;
		} while (Load()) ;
	}

	static bool Load () {
		string name = Application.loading ;
		if (name == null)
			return false ;
		Application.loading = null ;
		// Iterates a copy since destroying removes objects from GameObject.all; children already
		// killed with their parent are skipped by the check.
		foreach (GameObject o in GameObject.all.ToArray())
			if (!o.destroyed)
				GameObject.Destroy(o) ;
		Application.loadedLevelName = name ;
		Build(name) ;
		return true ;
	}

	// The scene's name, each active object that shows something, then the other active objects counted by name.
	static string Screen () {
		List<string> lines = new List<string> { "== " + Application.loadedLevelName } ;
		List<string> others = new List<string>() ;
		foreach (GameObject o in GameObject.all.Where(o => o.activeInHierarchy)) {
			string shown = Shows(o) ;
			if (shown == null)
				others.Add(o.name) ;
			else
				lines.Add(o.name + ": " + shown) ;
		}
		// Keeps the order of first appearance; twenty active objects named Ring become one line
		// "Ring x20".
		lines.AddRange(others.GroupBy(n => n).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)) ;
		return string.Join("\n", lines) ;
	}

	/// <summary>
	/// The first widget found, in this order, decides the text; null puts the object among the
	/// counted names.
	/// </summary>
	static string Shows (GameObject o) {
		if (o.guiText != null)
			return o.guiText.text ;
		if (o.GetComponent<UILabel>() != null)
			return o.GetComponent<UILabel>().text ;
		if (o.GetComponent<UICheckbox>() != null)
			return o.GetComponent<UICheckbox>().isChecked ? "[x]" : "[ ]" ;
		if (o.GetComponent<UISlider>() != null)
			return o.GetComponent<UISlider>().sliderValue.ToString() ;
		if (o.GetComponent<UISprite>() != null)
			return o.GetComponent<UISprite>().color.ToString() ;
		if (o.collider != null && !o.collider.enabled)
			return "collider off" ;
		return null ;
	}
}
