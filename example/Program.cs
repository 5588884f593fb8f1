// The start: it does the host's part. It loads the game's scene (Scene.cs), then reads commands
// from standard input, one a line, as a player at the screen, and prints what each changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds per command; 0.02f widened to double is a hair under PlayerLoop's 0.02 step, so Run
	/// clamps the first step to the end and exactly one frame runs.
	/// </summary>
	const float FrameTime = 0.02f;

	public static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Start()
	{
		Application.levels = new[] { "Garage", "Loader" };
		// LoadLevel has already discarded the old objects and coroutines when this runs, so
		// Scene.Load builds into an empty GameObject.all.
		Application.onLoadLevel = name =>
		{
			Console.WriteLine("level loaded: " + name);
			Scene.Load(name);
		};
		Application.LoadLevel(0);
		PlayerLoop.Run(FrameTime);
	}

	// Each command but wait is followed by one frame, the one in which it lands.
	public static void Execute(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The snapshot is taken before the command so that changes made before an exception are
		// still printed.
		var before = State();
		try
		{
			Command(words);
			if (words[0] != "wait") PlayerLoop.Run(FrameTime);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
		var after = State();
		foreach (var entry in after)
			if (!before.TryGetValue(entry.Key, out var old) || old != entry.Value) Console.WriteLine(entry.Key + ": " + entry.Value);
		foreach (var entry in before)
			if (!after.ContainsKey(entry.Key)) Console.WriteLine(entry.Key + ": gone");
	}

	static void Command(string[] words)
	{
		// Words from the fourth on, rejoined with single spaces, so a set value may hold spaces
		// but runs of spaces collapse.
		string rest = string.Join(" ", words.Skip(3));
		switch (words[0])
		{
			case "call":
				// Argument guesses int, bool or string; Message then converts each to its
				// parameter's type.
				Find(words[1]).SendMessage(words[2], words.Skip(3).Select(Argument).ToArray());
				break;
			case "on":
			case "off":
				Find(words[1]).SetActive(words[0] == "on");
				break;
			case "set":
				// First throws when no public field has that name, which Execute reports as an
				// error.
				var (owner, field) = Fields(words[1]).First(f => f.field.Name == words[2]);
				// Enums parse by member name, as in set MenuManager currentmenuindex atGarageMenu;
				// other types convert with invariant culture, so 0.5 uses a dot.
				field.SetValue(owner, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, rest) : Convert.ChangeType(rest, field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "pref":
				// Only the third word is stored, so pref A 3 saves the int 3 and pref A x saves
				// the string x.
				if (int.TryParse(words[2], out int number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], words[2]);
				break;
			case "wait":
				// No extra frame follows: wait 3 alone steps about 150 frames of 0.02 s, the last
				// one clamped to the end.
				PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				foreach (var (component, info) in Fields(words[1]))
					Console.WriteLine((component?.GetType() ?? info.DeclaringType).Name + "." + info.Name + " = " + Format(info.GetValue(component)));
				break;
			default:
				throw new Exception("unknown command " + words[0]);
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.all.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);
	}

	static object Argument(string word)
	{
		// Int is tried before bool, so 1 stays a number and only true or false become bools.
		if (int.TryParse(word, out int number)) return number;
		if (bool.TryParse(word, out bool flag)) return flag;
		return word;
	}

	// The public fields of the components on an object, or the static fields of a class.
	static IEnumerable<(object owner, FieldInfo field)> Fields(string target)
	{
		var gameObject = GameObject.all.FirstOrDefault(g => g.name == target);
		if (gameObject == null)
			return (typeof(MissionManager).Assembly.GetType(target) ?? throw new Exception("no object or class " + target))
				.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => ((object)null, f));
		return gameObject.GetComponents<Component>().SelectMany(c => c.GetType().GetFields().Select(f => ((object)c, f)));
	}

	static string Format(object value)
	{
		if (value is GameObject gameObject) return gameObject.name;
		if (value is Component component) return component.gameObject.name;
		// Strings are excluded because they enumerate as chars; arrays print their items,
		// GameObjects and components by object name.
		if (value is IEnumerable items && !(value is string)) return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
	}

	// What the player sees and the phone keeps: objects on or off, label texts, saved prefs and
	// pending reminders.
	static Dictionary<string, string> State()
	{
		var state = new Dictionary<string, string>();
		foreach (var gameObject in GameObject.all)
		{
			// Objects with the same name share one key, and the last one listed wins.
			state[gameObject.name] = gameObject.activeSelf ? "on" : "off";
			var label = gameObject.GetComponent<UILabel>();
			if (label != null) state[gameObject.name + " text"] = label.text;
		}
		foreach (var pref in PlayerPrefs.saved) state["pref " + pref.Key] = Format(pref.Value);
		foreach (var reminder in PhoneNotifications.pending) state["notification " + reminder.Key] = reminder.Value.ToString();
		return state;
	}
}
