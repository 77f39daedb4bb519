/*
 * Turns text commands into input and frames for the game's scenes. Most commands set keys,
 * touches, the mouse, tilt or prefs, or fire a shown button, and then advance one frame. The first
 * frame is held back until a command other than pref, seed, show or prefs needs it. So saved ints
 * and the random seed given before any other command are in place before the first scene loads.
 * Objects are looked up by name or by a parent/child path. Click, down and up refuse any object
 * that is not active in the hierarchy.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scenes, loads TigerSelection, then reads the player's commands
/// from standard input, one a line, and runs the frames.
/// </summary>
public static class Program
{
	/// <summary>
	/// Whether the left button counts as held between mouse commands. A move keeps it held only if
	/// it was already held.
	/// </summary>
	static bool mouseHeld;
	/// <summary>
	/// Counts the frames run so far. Zero means the first frame, which loads TigerSelection, has
	/// not happened yet.
	/// </summary>
	static int frames;

	public static void Main(string[] args)
	{
		// "--stick NAME" picks the level's stick script. A flag given as the last argument, with
		// no name after it, is ignored.
		int stick = Array.IndexOf(args, "--stick");
		if (stick >= 0 && stick + 1 < args.Length) Scenes.stick = args[stick + 1];
		Engine.AddScene("TigerSelection", Scenes.Selection);
		Engine.AddScene("level1", Scenes.Level);
		Engine.AddScene("levelfree", Scenes.Level);
		Application.LoadLevel("TigerSelection");
		string line;
		while ((line = Console.ReadLine()) != null) Execute(line.Trim());
		// With no input, or only setup commands, one frame still runs so that the scene loads.
		if (frames == 0) Step();
	}

	/// <summary>One frame; the first loads TigerSelection, so saved ints and the seed given before it are there when the scene starts.</summary>
	static void Step()
	{
		frames++;
		Engine.Step();
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Run(int count)
	{
		for (int i = 0; i < count; i++) Step();
	}

	static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Everything after the command word, so names with spaces survive: "click horse_022 (1)"
		// gives "horse_022 (1)".
		string rest = line.Substring(words[0].Length).Trim();
		// The first command that is not setup runs the loading frame before it acts, so a click
		// can reach TigerSelection's objects.
		if (frames == 0 && !"pref seed show prefs".Split(' ').Contains(words[0])) Step();
		switch (words[0])
		{
			case "frames": Run(int.Parse(rest)); return;
			// Seconds at 60 frames each: "wait 1.5" runs 90 frames.
			case "wait": Run((int)Math.Round(Number(rest) * 60)); return;
			case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); return;
			case "seed": UnityEngine.Random.InitState(int.Parse(rest)); return;
			case "show": Show(rest); return;
			case "prefs":
				foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
				return;
			case "click":
				GameObject button = Shown(rest);
				// A refused or missing button runs no frame.
				if (button == null || button.GetComponent<Button>() == null) return;
				button.GetComponent<Button>().onClick.Invoke();
				break;
			case "down":
			case "up":
				GameObject dialog = Shown(rest);
				if (dialog == null || dialog.GetComponent<DialogButton>() == null) return;
				// OnMouseDown or OnMouseUp reaches the object's DialogButton, which raises its
				// TouchDown or TouchUp event.
				dialog.SendMessage(words[0] == "down" ? "OnMouseDown" : "OnMouseUp");
				break;
			case "key":
				// The key is held for exactly one frame, so GetKeyDown is true in that frame. The
				// release then shows as GetKeyUp in whichever frame runs next.
				KeyCode key = Key(rest);
				Input.SetKey(key, true);
				Step();
				Input.SetKey(key, false);
				return;
			case "hold": Input.SetKey(Key(rest), true); break;
			case "release": Input.SetKey(Key(rest), false); break;
			case "touch": Finger(words, TouchPhase.Began); break;
			case "drag": Finger(words, TouchPhase.Moved); break;
			case "lift":
				// Marks the finger Ended. Input drops it at the end of the frame that follows.
				foreach (Touch t in Input.touches)
					if (t.fingerId == int.Parse(words[1])) Input.SetTouch(t.fingerId, t.position, TouchPhase.Ended);
				break;
			case "mouse":
				// Mouse commands set the platform to LinuxPlayer and touch commands set it to
				// Android, so the last kind of input used decides the platform reported.
				Application.platform = RuntimePlatform.LinuxPlayer;
				// "mouse up" takes no coordinates and keeps the last position.
				if (words[1] != "up") Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
				// down makes the button held. A move after down stays held, a move with nothing
				// pressed does not, and up releases it.
				mouseHeld = words[1] == "down" || (mouseHeld && words[1] == "move");
				Input.SetMouse(mouseHeld, Input.mousePosition);
				break;
			// Only the x axis of acceleration is set. y and z stay zero.
			case "tilt": Input.acceleration = new Vector3(Number(rest), 0, 0); break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Step();
	}

	/// <summary>
	/// The name is matched case-insensitively, so "space" gives Space. A name that is not a KeyCode
	/// throws.
	/// </summary>
	static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);

	static void Finger(string[] words, TouchPhase phase)
	{
		Application.platform = RuntimePlatform.Android;
		Input.SetTouch(int.Parse(words[1]), new Vector2(Number(words[2]), Number(words[3])), phase);
	}

	/// <summary>
	/// Prints why and returns null when the object is missing or not active in the hierarchy.
	/// </summary>
	static GameObject Shown(string name)
	{
		GameObject found = Engine.Find(name, false);
		if (found == null) Console.WriteLine("no object " + name);
		else if (!found.activeInHierarchy) Console.WriteLine("refused: " + name + " is not shown");
		else return found;
		return null;
	}

	static void Show(string name)
	{
		// Unlike Shown, this also reports inactive objects.
		GameObject g = Engine.Find(name, false);
		if (g == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		string text = name + " active=" + g.activeInHierarchy + " pos=" + g.transform.position + " rot=" + g.transform.eulerAngles;
		// A null playing clip prints as "none".
		if (g.GetComponent<Animation>() != null) text += " clip=" + (g.GetComponent<Animation>().playing ?? "none");
		if (g.GetComponent<Text>() != null) text += " text=\"" + g.GetComponent<Text>().text + "\"";
		// Three decimals in invariant culture, e.g. "0.500".
		if (g.GetComponent<Slider>() != null) text += " value=" + g.GetComponent<Slider>().value.ToString("F3", CultureInfo.InvariantCulture);
		if (g.GetComponent<Renderer>() != null) text += " texture=" + (g.GetComponent<Renderer>().material.mainTexture?.name ?? "none");
		Console.WriteLine(text);
	}
}
