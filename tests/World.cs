using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine for each test: no objects, empty PlayerPrefs in a file of this run, the scenes registered.
public static class World
{
	public static void Fresh()
	{
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
		Host.Reset();
		Scenes.RegisterAll();
	}
}
