// The example host: plays the Unity engine's part for the game on the UnityEngine stand-in. It
// builds the first scene, runs frames and hands the game the commands read from standard input, as
// ../shared/host.md describes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game from command-line options, then reads commands from standard input one line at a
/// time and turns each into simulated input, a physics contact or a dump of the visible text,
/// advancing the engine frame by frame. Main sets the screen size, the random seed and the
/// preferences path before it registers scenes and builds the first scene, so scripts already see
/// these values on their first frame. Each line goes through Command, which skips comments, stops
/// on quit and turns parse errors into an error line. Run then sends it to a helper, and Click,
/// Contact and Show find their objects through Engine.Live. Preferences are saved once the loop
/// ends, whether by quit, by end of input or by the engine's quit request.
/// </summary>
public static class Program
{
	static int Main(string[] args)
	{
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".skoki-pojazdami.prefs");
		int seed = 1;
		// The loop stops one entry short of the end, so a flag always has a value to read with
		// ++i, and a trailing flag with no value is ignored. For example, with "--seed 5", i=0
		// passes 1<2, seed becomes 5 and i moves past the value.
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
		}
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 96;
		UnityEngine.Random.InitState(seed);
		PlayerPrefs.Load(prefs);
		Scenes.Register();
		Engine.BuildScene(() => new GameObject("StartApp", typeof(StartApp)));

		string line;
		// The quit request is checked before reading, so no input is used up after the game asks
		// to quit. Command returns false only for "quit".
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Command(line)) { }
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Runs one command line; false for quit.</summary>
	public static bool Command(string line)
	{
		// The line splits into at most three words: the command, its first argument and the
		// untouched rest. This lets "type nick John Smith" submit "John Smith" as one text.
		string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		if (w[0] == "quit") return false;
		try { Run(w); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{ Engine.Output("[error] bad command: " + line); }
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(float seconds)
	{
		// Seconds become frames at 60 per second, rounded, so "wait 0.5" runs 30 frames and "wait
		// 0.004" runs none. The loop stops early if the game asks to quit.
		for (int i = (int)Math.Round(seconds * 60); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "wait": Frames(Number(w[1])); break;
			// The words are joined back together so that a name with spaces reaches Click whole.
			case "click": Click(string.Join(" ", w.Skip(1))); break;
			case "key":
			case "hold":
				// "key" holds the key for one frame and "hold" holds it for the given seconds. The
				// extra frame after the release lets scripts see the key go up.
				KeyCode key = Enum.Parse<KeyCode>(w[1]);
				Input.held.Add(key);
				if (w[0] == "key") Engine.Frame(); else Frames(Number(w[2]));
				Input.held.Remove(key);
				Engine.Frame();
				break;
			case "type":
				GameObject field = Engine.Live().FirstOrDefault(g => g.name == w[1] && g.activeInHierarchy && g.GetComponent<UIInput>() != null);
				if (field == null) { Engine.Output("[error] no text field " + w[1]); break; }
				field.GetComponent<UIInput>().Submit(w.Length > 2 ? w[2] : "");
				Engine.Frame();
				break;
			case "land":
			case "leave":
				Contact(w);
				break;
			case "signin": KongregatePage.SignIn(w[1], w[2]); break;
			// Only the first word of the rest is read as y, so anything after it is ignored. No
			// frame runs here; the click waits for a later frame.
			case "gui": GUI.click = new Vector2(Number(w[1]), Number(w[2].Split(' ')[0])); break;
			case "show": Show(); break;
			default: Engine.Output("[error] unknown command: " + w[0]); break;
		}
	}

	/// <summary>
	/// The path is built recursively from the root down, for example "UI Root
	/// (2D)/PanelHelp/przyciskNext".
	/// </summary>
	static string PathOf(GameObject go) { return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name; }

	/// <summary>An NGUI click on the one active object with a collider that NAME names.</summary>
	static void Click(string name)
	{
		// An object matches on its own name or on a path suffix after a slash.
		// "PanelHelp/przyciskNext" can therefore pick one of several objects with the same name.
		List<GameObject> found = Engine.Live().Where(g => g.activeInHierarchy && g.GetComponent<Collider>() != null
			&& (g.name == name || PathOf(g).EndsWith("/" + name))).ToList();
		// Exactly one match is required; an ambiguous name is reported instead of guessed.
		if (found.Count != 1) { Engine.Output("[error] click " + name + ": " + (found.Count == 0 ? "no such object" : "several objects")); return; }
		GameObject go = found[0];
		if (!go.GetComponent<Collider>().enabled) { Engine.Output("[error] click " + name + ": collider disabled"); return; }
		// A press, then a release, then the click are sent, and objects without a receiver for a
		// message are passed over. One frame then runs so that the reactions take effect.
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	/// <summary>The physics engine's contact report between a part of the current vehicle and the
	/// hill's terrain collider.</summary>
	static void Contact(string[] w)
	{
		// Arguments are split again because the command split stops at three parts. "land kolo1
		// 3.5 -2 8" gives a = [kolo1, 3.5, -2, 8].
		string[] a = w.Skip(1).SelectMany(s => s.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
		// The last live object carrying SterowaniePojazdu is taken as the current vehicle.
		SterowaniePojazdu vehicle = Engine.Live().Select(g => g.GetComponent<SterowaniePojazdu>()).LastOrDefault(s => s != null);
		Transform part = vehicle == null ? null : vehicle.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == a[0]);
		LogikaSceny hill = UnityEngine.Object.FindObjectOfType<LogikaSceny>();
		if (part == null || hill == null) { Engine.Output("[error] no vehicle part " + a[0]); return; }
		Collision2D collision = new Collision2D { collider = hill.koliderTerenu };
		if (w[0] == "land")
		{
			// Landing moves the part to x,y and keeps its z. The vertical relative velocity
			// defaults to 10 when no fourth value is given, and the single contact point is the
			// part's new position. No frame is run.
			part.position = new Vector3(Number(a[1]), Number(a[2]), part.position.z);
			collision.relativeVelocity = new Vector2(0, a.Length > 3 ? Number(a[3]) : 10f);
			collision.contacts = new[] { new ContactPoint2D { point = part.position } };
			part.SendMessage("OnCollisionEnter2D", collision, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			collision.contacts = new ContactPoint2D[0]; // as the engine: no contact points once the bodies part
			part.SendMessage("OnCollisionExit2D", collision, SendMessageOptions.DontRequireReceiver);
		}
	}

	static void Show()
	{
		// Walks depth first and skips whole inactive subtrees. Enabled labels are printed with
		// newlines escaped, so each label takes one output line.
		void Walk(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled) Engine.Output(PathOf(go) + ": " + label.text.Replace("\n", "\\n"));
			for (int i = 0; i < go.transform.childCount; i++) Walk(go.transform.GetChild(i).gameObject);
		}
		foreach (GameObject root in Engine.Live().Where(g => g.transform.parent == null)) Walk(root);
		// Texts drawn through the immediate GUI come after all the labels.
		foreach (string text in GUI.labels) Engine.Output("[gui] " + text);
	}
}
