// The host's part: loads a scene, runs frames and passes on a player's commands from standard
// input, one a line, printing after each what changed on the screen. End of input quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// The last printed snapshot, mapping an object name (or "GUI n:") to its description; Show
	/// compares against it and then replaces it.
	/// </summary>
	static Dictionary<string, string> screen = new Dictionary<string, string>();

	static void Main(string[] args)
	{
		// With no argument the shop scene loads; any other name than shop or run prints the usage
		// and returns before any frame runs.
		string scene = args.Length > 0 ? args[0] : "shop";
		if (scene == "shop")
		{
			Scenes.Shop();
		}
		else if (scene == "run")
		{
			Scenes.Run();
		}
		else
		{
			Console.WriteLine("usage: dotnet run --project example -- shop|run");
			return;
		}
		// screen starts empty, so this first Show prints every active object.
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty or all-space lines are skipped with no echo and no Show.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			// A failing command is printed and the loop goes on: a missing word throws
			// IndexOutOfRangeException, a bad number FormatException, a hidden or unknown object
			// in move NullReferenceException; Show still runs, so changes made before the throw
			// appear.
			try
			{
				Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("  error: " + e.Message);
			}
			Show();
		}
		// As on quitting.
		PlayerPrefs.Save();
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "click":
				if (!Scenes.Click(words[1]))
				{
					Console.WriteLine("  " + words[1] + ": click ignored (hidden, not interactable or not a button)");
				}
				break;
			case "frames":
				// A count of zero or less runs no frame.
				for (int i = int.Parse(words[1]); i > 0; i--)
				{
					PlayerLoop.Frame();
				}
				break;
			case "set":
				Set(words[1], words[2]);
				break;
			case "move":
				Transform moved = GameObject.Find(words[1]).transform;
				Vector3 position = moved.position;
				// Y and Z are optional and keep their current values: "move Kart5 7" on (5, 0, 0)
				// gives (7, 0, 0).
				moved.position = new Vector3(Number(words[2]), words.Length > 3 ? Number(words[3]) : position.y, words.Length > 4 ? Number(words[4]) : position.z);
				break;
			default:
				Console.WriteLine("  commands: click NAME | frames N | set Class.member VALUE | move NAME X [Y Z]");
				break;
		}
	}

	static float Number(string word)
	{
		// InvariantCulture makes "2.5" parse the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Sets a static field or property that the rest of the game would set, and shows its old value.
	static void Set(string path, string value)
	{
		// Splits at the last dot: "InGameScriptCS.iLevelScore" gives type InGameScriptCS and
		// member iLevelScore; a path without a dot makes Substring throw.
		int dot = path.LastIndexOf('.');
		// Matches the simple type name in the assemblies of mainController and GameObject, first
		// match winning; no match throws InvalidOperationException.
		Type type = new[] { typeof(mainController).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).First(t => t.Name == path.Substring(0, dot));
		MemberInfo member = type.GetMember(path.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static)[0];
		FieldInfo field = member as FieldInfo;
		PropertyInfo property = member as PropertyInfo;
		object old = field != null ? field.GetValue(null) : property.GetValue(null);
		// The old value's runtime type picks the conversion, so "7" into an int gives 7 and "true"
		// into a bool gives true; a null old value throws here.
		object now = Convert.ChangeType(value, old.GetType(), CultureInfo.InvariantCulture);
		if (field != null)
		{
			field.SetValue(null, now);
		}
		else
		{
			property.SetValue(null, now);
		}
		Console.WriteLine("  " + path + ": " + old + " -> " + now);
	}

	static string Describe(GameObject o)
	{
		string text = "";
		if (o.GetComponent<Text>() != null)
		{
			text += " \"" + o.GetComponent<Text>().text.Replace("\n", "\\n") + "\"";
		}
		if (o.GetComponent<Button>() != null && !o.GetComponent<Button>().interactable)
		{
			text += " not interactable";
		}
		// Only x is checked, rounded to two places, so 0.999 reads "1.00" and is not reported.
		string scale = o.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
		if (scale != "1.00")
		{
			text += " scale " + scale;
		}
		foreach (Behaviour behaviour in o.GetComponents<Behaviour>().Where(b => !b.enabled))
		{
			text += " " + behaviour.GetType().Name + " disabled";
		}
		foreach (Renderer renderer in o.GetComponents<Renderer>().Where(r => !r.enabled))
		{
			text += " " + renderer.GetType().Name + " hidden";
		}
		if (o.GetComponent<SkinnedMeshRenderer>() != null)
		{
			text += " wears " + o.GetComponent<SkinnedMeshRenderer>().material.mainTexture?.name;
		}
		if (o.GetComponent<Animator>() != null)
		{
			text += " isUp " + o.GetComponent<Animator>().GetBool("isUp");
		}
		if (o.GetComponent<Camera>() != null)
		{
			text += " " + o.GetComponent<Camera>().rect + " size " + o.GetComponent<Camera>().orthographicSize;
		}
		return text;
	}

	// Prints the objects shown, the GUI drawn in the last frame and the sound played, where they
	// changed since the last command.
	static void Show()
	{
		Dictionary<string, string> now = new Dictionary<string, string>();
		// Objects are keyed by name, so of two shown objects with one name the later wins; objects
		// hidden from the hierarchy, such as the tween updater, never appear.
		foreach (GameObject o in PlayerLoop.sceneObjects.Where(o => o.activeInHierarchy))
		{
			now[o.name] = Describe(o);
		}
		for (int i = 0; i < GUI.drawn.Count; i++)
		{
			now["GUI " + i + ":"] = " " + GUI.drawn[i];
		}
		foreach (KeyValuePair<string, string> shown in now.Where(s => !screen.ContainsKey(s.Key) || screen[s.Key] != s.Value))
		{
			Console.WriteLine("  " + shown.Key + shown.Value);
		}
		foreach (string gone in screen.Keys.Where(k => !now.ContainsKey(k)))
		{
			Console.WriteLine("  " + gone + " (gone)");
		}
		screen = now;
		// Every playing source among the scene objects, shown or not, is printed once and then
		// stopped, so one sound is reported after one command only.
		foreach (AudioSource audio in PlayerLoop.sceneObjects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying))
		{
			Console.WriteLine("  sound: " + audio.clip.name);
			audio.Stop();
		}
	}
}
