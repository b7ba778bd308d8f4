/*
 * Drives the game from text. Start clears the engine, registers the scenes and runs one frame so
 * that scene 0 is built. Main then passes each line of standard input to Run. Run splits the line
 * on whitespace, finds the named object, sets the Input fields to fake a pointer or key, and calls
 * Engine.Frame one or more times so the scripts react. Show prints either the active objects or
 * one object's fields, read by reflection and rendered through Format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's host part: starts the game at scene 0 and runs typed commands, one a line, until
/// quit, Application.Quit or the end of the input.
/// </summary>
public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		// Engine.quit is checked before each read, so Application.Quit ends the loop without
		// waiting for another line.
		while (!Engine.quit && (line = Console.ReadLine()) != null && Run(line)) { }
	}

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		// Reset leaves scene 0 pending, so this frame builds the menu and sends its first Awake,
		// Start and Update before any command runs.
		Engine.Frame();
	}

	/// <summary>The object of that name, an active one first; null when there is none.</summary>
	public static GameObject Find(string name, bool activeOnly = false)
	{
		// Two passes mean an active object wins over an inactive one of the same name, whatever
		// their order in the list.
		foreach (GameObject o in Engine.objects) if (o.name == name && o.activeInHierarchy) return o;
		if (!activeOnly) foreach (GameObject o in Engine.objects) if (o.name == name) return o;
		return null;
	}

	static bool Number(string[] words, int index, out float value)
	{
		value = 0;
		// A missing word counts as success with 0. So "click Play" clicks with no offset, and only
		// a word that is present but unparsable fails.
		return words.Length <= index || float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// Click and hold search only active objects because the inactive dialogs reuse names such
		// as Main and Restart.
		GameObject target = w.Length > 1 ? Find(w[1], w[0] == "click" || w[0] == "hold") : null;
		GameObject bus = Find("Bus");
		float a, b;
		switch (w[0])
		{
			case "quit":
				return false;
			case "click":
			case "hold":
				if (target == null || !Number(w, 2, out a)) break;
				Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position) + new Vector3(a, 0, 0);
				// Frame clears buttonDown at its end, so the press lasts one frame, while
				// buttonHeld stays set until it is cleared.
				Input.buttonHeld = Input.buttonDown = true;
				Engine.Frame();
				// The button stays held for later frames until a release command.
				if (w[0] == "hold") return true;
				Input.buttonHeld = false;
				Engine.Frame();
				return true;
			case "release":
				Input.buttonHeld = false;
				Engine.Frame();
				return true;
			case "key":
				if (w.Length != 2 || w[1] != "escape") break;
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				return true;
			case "wait":
				if (w.Length != 2 || !Number(w, 1, out a)) break;
				// Starting at half a step rounds to the nearest whole frame. With step 1/30, "wait
				// 1" runs 30 frames and "wait 0" runs none; timeScale does not change the count.
				for (float t = Engine.step / 2; t < a; t += Engine.step) Engine.Frame();
				return true;
			case "drive":
				if (target == null || bus == null) break;
				// Only x and z move, so the bus keeps its height. The frame that follows checks
				// trigger overlaps at the new place.
				bus.transform.position = new Vector3(target.transform.position.x, bus.transform.position.y, target.transform.position.z);
				Engine.Frame();
				return true;
			case "skid":
				if (w.Length != 3 || bus == null || !Number(w, 1, out a) || !Number(w, 2, out b)) break;
				foreach (WheelCollider wheel in Engine.Active<WheelCollider>())
					if (wheel.transform.parent == bus.transform) { wheel.sidewaysSlip = a; wheel.forwardSlip = b; }
				Engine.Frame();
				return true;
			case "send":
				if (target == null || w.Length != 3) break;
				target.SendMessageUpwards(w[2]);
				Engine.Frame();
				return true;
			case "pref":
				int value;
				if (w.Length != 3 || !int.TryParse(w[2], out value)) break;
				// No frame runs; scripts see the value the next time they read it.
				PlayerPrefs.SetInt(w[1], value);
				return true;
			case "show":
				if (w.Length == 1) { Show(); return true; }
				if (target == null) break;
				Show(target);
				return true;
		}
		// Every case that breaks on a bad argument or an unknown name ends here, and the loop
		// still goes on.
		Console.WriteLine("unknown command or name: " + line);
		return true;
	}

	static void Show()
	{
		List<string> names = new List<string>();
		foreach (GameObject o in Engine.objects) if (o.activeInHierarchy) names.Add(o.name);
		Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.loadedLevelName + ", timeScale " + Format(Time.timeScale));
		Console.WriteLine("active: " + string.Join(", ", names));
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + (o.activeInHierarchy ? "" : " (inactive)") + ": position " + o.transform.position
			+ ", rotation " + o.transform.rotation + ", scale " + o.transform.localScale);
		foreach (Component c in o.components)
		{
			if (c is Transform) continue;
			List<string> fields = new List<string>();
			// FlattenHierarchy also adds public static fields of base classes; private fields are
			// never printed.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				fields.Add(f.Name + "=" + Format(f.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static string Format(object value)
	{
		if (value == null) return "null";
		// Object references print as their names, not their contents.
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		// Floats print with at most three decimals and a dot separator in every culture.
		if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		if (!(value is Array)) return value.ToString();
		List<string> items = new List<string>();
		// Array elements go through Format one by one, so arrays nested inside arrays print
		// recursively.
		foreach (object item in (Array)value) items.Add(Format(item));
		return "[" + string.Join(", ", items) + "]";
	}
}
