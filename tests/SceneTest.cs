/*
 * Base class for the scene tests. Its constructor returns all static state to defaults before
 * starting the program, and its helpers run command lines and find scene objects by name.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time, each from a clean state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		// Every writable static field in the game assembly and in the one holding GameObject is
		// set to its type's default. Readonly fields, constants and open generic types are skipped
		// because they cannot be set this way.
		foreach (var type in typeof(MissionManager).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsInitOnly && !field.IsLiteral && !type.ContainsGenericParameters)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		PlayerPrefs.DeleteAll();
		PhoneNotifications.pending.Clear();
		Program.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Program.Execute(line);
	}

	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test.
	/// </summary>
	protected static T Get<T>(string name) { return GameObject.all.First(g => g.name == name).GetComponent<T>(); }
	protected static bool On(string name) { return GameObject.all.First(g => g.name == name).activeSelf; }
	protected static string Text(string name) { return Get<UILabel>(name).text; }
}
