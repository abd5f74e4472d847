using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The start: loads the first scene, runs frames on the stand-in's clock and passes on the player's commands.
public static class Program
{
	static string scene = "";
	static HashSet<string> texts = new HashSet<string>();

	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Host.LoadScene(Scenes.First);
		Run(1f);
		texts.UnionWith(Host.ShownTexts());
		foreach (string command in Commands(args))
		{
			string line = command.Trim();
			if (line == "quit")
				break;
			if (line.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			try
			{
				Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
			Run(0.1f);
			// What the command brought on screen: the texts not shown before it.
			foreach (string text in Host.ShownTexts())
				if (texts.Add(text))
					Console.WriteLine("  " + text);
		}
	}

	/// From the arguments (each may hold several, split on ';'), else typed lines.
	static IEnumerable<string> Commands(string[] args)
	{
		foreach (string arg in args)
			foreach (string part in arg.Split(';'))
				yield return part;
		string line;
		while (args.Length == 0 && (line = Console.ReadLine()) != null)
			yield return line;
	}

	static void Do(string[] w)
	{
		bool hold = w[0] == "hold";
		if (w[0] == "tap" || hold)
		{
			string name = string.Join(" ", w, 1, w.Length - (hold ? 2 : 1));
			GameObject go = Host.Find(name);
			if (go == null)
				Console.WriteLine("No object named \"" + name + "\".");
			else if (!go.activeInHierarchy)
				Console.WriteLine("\"" + name + "\" is not shown.");
			else if (hold)
				Host.Hold(go, float.Parse(w[w.Length - 1], CultureInfo.InvariantCulture));
			else
				Host.Tap(go);
		}
		else if (w[0] == "back")
			Host.Back();
		else if (w[0] == "pause")
			Host.Pause();
		else if (w[0] == "resume")
			Host.Resume();
		else if (w[0] == "wait")
			Run(float.Parse(w[1], CultureInfo.InvariantCulture));
		else
			Console.WriteLine("Commands: tap NAME, hold NAME SECONDS, back, pause, resume, wait SECONDS, quit.");
	}

	/// Frame by frame, telling each change of scene.
	static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Host.FrameTime); i >= 0; i--)
		{
			if (Application.loadedLevelName != scene)
				Console.WriteLine("[scene: " + (scene = Application.loadedLevelName) + "]");
			if (i > 0)
				Host.Frame();
		}
	}
}
