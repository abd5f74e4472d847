using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine for each test: no objects, empty PlayerPrefs and level backend in files of this run, the scenes registered,
// and the game's statics back at their first values, as at the start of the program.
public static class World
{
	static Dictionary<FieldInfo, object> firstValues;

	public static void Fresh()
	{
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
		PlayFab.PlayFabClient.DataFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".playfab.json");
		Host.Reset();
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameController).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters)
						firstValues[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
			first.Key.SetValue(null, Copy(first.Value));
		Scenes.RegisterAll();
	}

	/// Loads each scene in turn, as the game goes from one to the next, with a frame in each.
	public static void Load(params string[] scenes)
	{
		foreach (string scene in scenes)
		{
			Host.LoadScene(scene);
			Host.Frame();
		}
	}

	/// What the game logs while run runs.
	public static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	// Arrays and lists are copied, so a test's changes to them don't reach the next test.
	static object Copy(object value)
	{
		if (value is Array a)
			return a.Clone();
		if (value is IList list && value.GetType().IsGenericType)
			return Activator.CreateInstance(value.GetType(), list);
		return value;
	}
}
