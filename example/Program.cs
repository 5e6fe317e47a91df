/*
 * Runs the game headless from a console. It reads the screen size, a PlayerPrefs folder and
 * whether to use the classic scene set from the arguments, registers the scenes with Host and
 * loads scene 0. It then turns each typed line into input for Host: frames to run, clicks, keys,
 * touches, tilt, collisions or messages to scripts. Reading stops when the game calls quit or
 * input ends, and PlayerPrefs are saved once at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: frames [N] | click X Y | click TEXT | key NAME | hold NAME | release NAME | touch X Y PHASE | tilt X Y Z"
		+ " | trigger A B | collide A B SPEED | hit EMITTER TARGET | send OBJECT METHOD [ARG] | screen";

	public static void Main(string[] args)
	{
		int w = 800, h = 480;
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".roadpatrol");
		bool classic = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--screen" && i + 1 < args.Length)
			{
				// --screen 1024x600 splits at the x into a width of 1024 and a height of 600.
				string[] p = args[++i].Split('x');
				w = int.Parse(p[0]);
				h = int.Parse(p[1]);
			}
			else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else if (args[i] == "--classic") classic = true;
			else
			{
				// Any other argument, including --screen or --prefs given last with no value,
				// prints the usage and exits before any scene is loaded.
				Console.WriteLine("usage: example [--screen WxH] [--prefs DIR] [--classic]");
				return;
			}
		}
		Directory.CreateDirectory(prefs);
		Host.SetScreen(w, h);
		Host.PrefsFolder = prefs;
		Host.SceneLoaded += i => Console.WriteLine("Loaded scene " + i + " \"" + Application.loadedLevelName + "\"");
		Scenes.Register(classic);
		Host.Load(0);
		string line;
		// ReadLine gives null once input ends, which stops the loop as well as a quit does.
		while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
		{
			try
			{
				// An unknown command prints the usage. A missing word (the list indexer throws
				// ArgumentOutOfRangeException, an ArgumentException), a bad number or an unknown
				// touch phase lands in the catch and prints the same, so the loop goes on.
				if (!Command(line)) Console.WriteLine(Usage);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
			{
				Console.WriteLine(Usage);
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>Runs one typed command; false when it is not one.</summary>
	public static bool Command(string line)
	{
		List<string> a = Split(line);
		// A blank line has no words and counts as done. The trimmed line is passed on so that
		// click can take its text with inner spaces kept.
		return a.Count == 0 || Run(a, line.Trim());
	}

	static bool Run(List<string> a, string line)
	{
		switch (a[0])
		{
			case "frames":
				// frames alone runs one frame; frames 30 runs thirty.
				Host.Frames(a.Count > 1 ? int.Parse(a[1]) : 1);
				return true;
			case "screen":
				// Each control drawn in the last frame goes on one line, with line breaks in its
				// text written as a backslash and n.
				foreach (Drawn d in Host.Drawn)
					Console.WriteLine(d.Kind + " \"" + (d.Text ?? "").Replace("\n", "\\n") + "\" " + Show(d.Rect));
				return true;
			case "click":
				// Two numbers click that screen point. Anything else is taken as the text of a
				// drawn control, even one number as in click 5.
				if (a.Count == 3 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					Host.Click(x, y);
				else
				{
					if (a.Count < 2) return false;
					// Takes the text after the five letters of click and trims the outer quotes,
					// so click "Start game" and click Start game look for the same text.
					string text = line.Substring(5).Trim().Trim('"');
					// An exact match is preferred over a prefix match, and among matches the
					// control drawn latest is taken.
					Drawn d = Host.Drawn.LastOrDefault(o => o.Text == text) ?? Host.Drawn.LastOrDefault(o => o.Text != null && o.Text.StartsWith(text));
					if (d == null)
					{
						Console.WriteLine("nothing drawn with \"" + text + "\"");
						return true;
					}
					Host.Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
				}
				// A click runs one frame here and, after the break, one more at the end of the
				// switch.
				Host.Frames(1);
				break;
			case "key": Host.PressKey(a[1]); break;
			case "hold": Host.HoldKey(a[1]); break;
			case "release": Host.ReleaseKey(a[1]); break;
			case "touch":
				// The phase name is matched case-insensitively, as in touch 100 50 began.
				Host.Touch(F(a[1]), F(a[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3], true));
				break;
			case "tilt": Host.Tilt(new Vector3(F(a[1]), F(a[2]), F(a[3]))); break;
			case "trigger":
			case "collide":
			case "hit":
			{
				// collide also needs a SPEED, so it takes four words; trigger and hit take three.
				if (a.Count < (a[0] == "collide" ? 4 : 3)) return false;
				GameObject o1 = Find(a[1]), o2 = Find(a[2]);
				// Find has already printed which name is missing, so returning true keeps the
				// usage from being printed too.
				if (o1 == null || o2 == null) return true;
				if (a[0] == "trigger") Host.Trigger(o1, o2);
				else if (a[0] == "collide") Host.Collide(o1, o2, F(a[3]));
				else Host.ParticleHit(o1, o2);
				break;
			}
			case "send":
			{
				if (a.Count < 3) return false;
				GameObject o = Find(a[1]);
				if (o == null) return true;
				// Send is false when the method exists but no overload takes the argument, so the
				// usage is printed.
				if (!Send(o, a[2], a.Count > 3 ? a[3] : null)) return false;
				break;
			}
			default:
				return false;
		}
		Host.Frames(1);
		return true;
	}

	/// <summary>
	/// A message from another object or an animation: it reaches the public methods of that name that the object's
	/// scripts declare, one overload a script, the one that takes the typed argument. False when none takes it.
	/// </summary>
	static bool Send(GameObject o, string name, string arg)
	{
		// found is set when some script declares a public method of that name, and sent is set
		// when one of them was called.
		bool found = false, sent = false;
		foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				// Methods declared in MonoBehaviour's own assembly are skipped, so only methods
				// from the game's scripts count.
				if (m.Name != name || m.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
				found = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[1];
				// An overload is taken only when it has no parameter and no argument was typed, or
				// one parameter and the text converts to its type. For example, send X asetaAse 2
				// calls asetaAse(int) with 2, while asetaAse two finds no taker.
				if (ps.Length != (arg == null ? 0 : 1) || (args != null && !Parse(arg, ps[0].ParameterType, out args[0]))) continue;
				try
				{
					// When the method returns an IEnumerator, it is started as a coroutine on the
					// same script. An exception thrown inside the method is unwrapped and logged,
					// and the message still counts as sent.
					if (m.Invoke(b, args) is IEnumerator e) b.StartCoroutine(e);
				}
				catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
				sent = true;
				// The loop stops after the first overload that takes the message, so each script
				// gets it at most once, but every script on the object is tried.
				break;
			}
		if (!found) Console.WriteLine("no public method \"" + name + "\" on \"" + o.name + "\"");
		// The result is false only when the name exists but no overload took the argument. When no
		// method has the name, the message above is printed and the result is true.
		return sent || !found;
	}

	static bool Parse(string text, Type type, out object value)
	{
		value = null;
		// "2" becomes 2 for an int parameter. "two" throws FormatException, so value stays null
		// and the result is false.
		try { value = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture); }
		catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException) { }
		return value != null;
	}

	static GameObject Find(string name)
	{
		GameObject o = Host.FindAny(name);
		if (o == null) Console.WriteLine("no object \"" + name + "\"");
		return o;
	}

	/// <summary>
	/// Uses the invariant culture, so 0.5 parses the same in any locale; bad text throws
	/// FormatException, which Main catches.
	/// </summary>
	static float F(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

	static string Show(Rect r) => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", r.x, r.y, r.width, r.height);

	/// <summary>Words of a command line; a name with spaces goes in double quotes.</summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		int i = 0;
		while (i < line.Length)
		{
			if (char.IsWhiteSpace(line[i])) { i++; continue; }
			int end;
			if (line[i] == '"')
			{
				end = line.IndexOf('"', i + 1);
				if (end < 0) end = line.Length;
				words.Add(line.Substring(i + 1, end - i - 1));
				// Steps past the closing quote.
				i = end + 1;
			}
			else
			{
				end = i;
				while (end < line.Length && !char.IsWhiteSpace(line[end])) end++;
				words.Add(line.Substring(i, end - i));
				i = end;
			}
		}
		return words;
	}
}
