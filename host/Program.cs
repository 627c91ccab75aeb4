// The start: does the engine's part. It builds the scenes, loads scene 0 and takes a player's commands, one a line.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : PlayerPrefs.Path);
		string line;
		// Ends at the end of input or once Run reports a quit.
		while ((line = System.Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>A new game: the engine anew, PlayerPrefs kept at prefsPath, every scene registered, scene 0 loaded.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset();
		PlayerPrefs.Path = prefsPath;
		Engine.Register(0, Scenes.MainMenu);
		Engine.Register(1, Scenes.VehicleSelection);
		Engine.Register(2, Scenes.ControlsSelection);
		Engine.Register(3, Scenes.ModeSelection);
		Engine.Register(4, Scenes.LevelSelection);
		Engine.Register(5, Scenes.Gameplay);
		Engine.Load(0);
	}

	/// <summary>Runs one command and then one frame; false once the player quits.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # run no frame; neither does show.
		if (w.Length == 0 || w[0].StartsWith("#"))
			return true;
		if (w[0] == "quit")
			return false;
		if (w[0] == "show")
		{
			if (w.Length == 1)
			{
				foreach (GameObject root in Engine.Roots)
					if (root.activeSelf)
						Show(root, "");
			}
			else if (Found(w[1]))
				Show(GameObject.Find(w[1]), "");
			return true;
		}
		if (w[0] == "wait" && w.Length == 2)
		{
			// Runs round(seconds / FrameTime) frames, none for zero or less, and stops early on
			// quit; a non-number makes float.Parse throw.
			for (int i = (int)System.Math.Round(Number(w[1]) / Engine.FrameTime); i > 0 && !Engine.Quit; i--)
				Engine.Frame();
			return !Engine.Quit;
		}
		// Malformed or unknown commands run no frame.
		if (!Act(w))
			return true;
		Engine.Frame();
		return !Engine.Quit;
	}

	static readonly Dictionary<string, string> contacts = new Dictionary<string, string>
	{
		{ "enter", "OnTriggerEnter" }, { "exit", "OnTriggerExit" }, { "hit", "OnCollisionEnter" }, { "leave", "OnCollisionExit" },
	};

	static bool Act(string[] w)
	{
		if (w[0] == "send" && (w.Length == 3 || w.Length == 4) && Found(w[1]))
		{
			object arg = w.Length == 4 ? Argument(w[3]) : null;
			if (!Engine.Send(GameObject.Find(w[1]), w[2], arg))
				System.Console.WriteLine(w[1] + " has no " + w[2]);
			return true;
		}
		if (contacts.ContainsKey(w[0]) && w.Length == 3 && Found(w[1]) && Found(w[2]))
		{
			Engine.Contact(GameObject.Find(w[1]), GameObject.Find(w[2]), contacts[w[0]]);
			return true;
		}
		KeyCode key;
		if (w[0] == "key" && w.Length == 2 && System.Enum.TryParse(w[1], out key))
		{
			Input.ReleaseKey(key);
			return true;
		}
		if (w[0] == "axis" && w.Length >= 3)
		{
			// Every word between the command and the last forms the axis name, so "axis Mouse X
			// 0.5" sets "Mouse X".
			Input.SetAxis(string.Join(" ", w, 1, w.Length - 2), Number(w[w.Length - 1]));
			return true;
		}
		// An odd word count means whole x y pairs; a bare touch passes an empty list.
		if (w[0] == "touch" && w.Length % 2 == 1)
		{
			List<Vector2> points = new List<Vector2>();
			for (int i = 1; i < w.Length; i += 2)
				points.Add(new Vector2(Number(w[i]), Number(w[i + 1])));
			Input.SetTouches(points);
			return true;
		}
		// A send or contact command that gets here failed a check that already printed why.
		if (!contacts.ContainsKey(w[0]) && w[0] != "send")
			System.Console.WriteLine("unknown command: " + string.Join(" ", w));
		return false;
	}

	static bool Found(string name)
	{
		if (GameObject.Find(name))
			return true;
		System.Console.WriteLine("no active object " + name);
		return false;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>An int, a float, true/false, or else the active object of that name.</summary>
	static object Argument(string s)
	{
		int i;
		float f;
		bool b;
		// The order decides the type: 1 becomes an int, 1.5 a float, true a bool; anything else is
		// looked up and may give null.
		if (int.TryParse(s, out i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse(s, out b))
			return b;
		return GameObject.Find(s);
	}

	static void Show(GameObject o, string indent)
	{
		string line = indent + o.name;
		Text text = o.GetComponent<Text>();
		if (text)
			line += " \"" + text.text + "\"";
		Image image = o.GetComponent<Image>();
		if (image)
			line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
		System.Console.WriteLine(line + " " + o.transform.position);
		for (int i = 0; i < o.transform.childCount; i++)
			if (o.transform.GetChild(i).gameObject.activeSelf)
				Show(o.transform.GetChild(i).gameObject, indent + "  ");
	}
}
