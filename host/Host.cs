// The start: it does the Unity player's part. It builds scene 0, runs frames of 1/30 s and reads commands, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		// Invariant culture makes every number print and parse with a dot, whatever the machine's
		// locale, so a script of commands gives the same output everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Out = Console.Out;
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// When commands come from a file, each is echoed before its output so the transcript
			// reads as a dialogue.
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			if (!Run(line))
			{
				break;
			}
		}
	}

	public static void Start()
	{
		Engine.Reset();
		Engine.Builder = Scenes.Build;
		Engine.Load(0);
		// One frame right away gives scene 0's behaviours their Start and first Update before the
		// first command is read.
		Engine.Step();
	}

	// runs one command; false on quit
	public static bool Run(string line)
	{
		// Empty entries are dropped, so runs of spaces make no empty words; a blank line gives no
		// words and is ignored.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if (words.Length == 0)
		{
			return true;
		}
		if (words[0] == "quit")
		{
			return false;
		}
		if (words[0] == "load" && words.Length == 2 && int.TryParse(words[1], out int level))
		{
			Application.LoadLevel(level);
			// Two frames: the load takes effect, then the new scene's behaviours get Start and a
			// first Update.
			Engine.Step();
			Engine.Step();
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
		{
			// Frames to step are the seconds over FrameTime, rounded: wait 1 steps 30 frames, and
			// wait 0 or less steps none.
			for (int i = 0; i < Math.Round(x / Engine.FrameTime); i++)
			{
				Engine.Step();
			}
		}
		else if (words[0] == "tap" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			// Y is given from the top of the screen and flipped to Unity's bottom-left origin:
			// with a height of 480, y 100 becomes 380.
			Engine.Tap(new Vector2(x, Screen.height - y));
			Engine.Step();
		}
		else if (words[0] == "tap" && words.Length == 2)
		{
			GameObject target = GameObject.Find(words[1]);
			if (target == null || Camera.main == null)
			{
				Console.WriteLine("nothing to tap called " + words[1]);
			}
			else
			{
				// The object's position is projected through the main camera and that point is
				// tapped, so whatever lies there on screen gets the tap.
				Engine.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
				Engine.Step();
			}
		}
		else if (words[0] == "press" && words.Length == 2)
		{
			GameObject target = GameObject.Find(words[1]);
			if (target == null || target.GetComponent<Button>() == null)
			{
				Console.WriteLine("no button called " + words[1]);
			}
			else
			{
				// The button's listeners run at once, without a raycast; two frames follow, as
				// after load, so a level they load is built and started.
				target.GetComponent<Button>().onClick.Invoke();
				Engine.Step();
				Engine.Step();
			}
		}
		else if (words[0] == "show")
		{
			Show();
		}
		else if (words[0] == "prefs")
		{
			foreach (var pref in PlayerPrefs.values)
			{
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
		}
		else
		{
			Console.WriteLine("unknown command: " + line.Trim() + " (load N, wait S, tap NAME, tap X Y, press NAME, show, prefs, quit)");
		}
		return true;
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		string shown = "", buttons = "";
		foreach (GameObject g in Engine.Active())
		{
			// With no main camera every object maps to the origin, which passes the on-screen
			// test, so every enabled renderer counts as shown.
			Vector3 onScreen = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(g.transform.position);
			if (g.renderer != null && g.renderer.enabled && onScreen.x >= 0 && onScreen.x <= Screen.width && onScreen.y >= 0 && onScreen.y <= Screen.height)
			{
				shown += " " + g.name + " " + g.transform.position;
			}
			if (g.GetComponent<GUIText>() != null && g.GetComponent<GUIText>().enabled)
			{
				Console.WriteLine("text " + g.name + ": " + g.GetComponent<GUIText>().text);
			}
			if (g.GetComponent<Text>() != null)
			{
				Console.WriteLine("text " + g.name + ": " + g.GetComponent<Text>().text);
			}
			if (g.GetComponent<Image>() != null)
			{
				Console.WriteLine("image " + g.name + ": " + g.GetComponent<Image>().sprite);
			}
			if (g.GetComponent<Button>() != null)
			{
				buttons += " " + g.name;
			}
		}
		Console.WriteLine("shown:" + shown);
		foreach (string control in Engine.gui)
		{
			Console.WriteLine("gui " + control);
		}
		if (buttons != "")
		{
			Console.WriteLine("buttons:" + buttons);
		}
	}
}
