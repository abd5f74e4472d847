using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The start: loads the first scene, runs frames on the stand-in's clock and passes on the player's commands.
public static class Program
{
	static string scene = "";
	static HashSet<string> texts = new HashSet<string>();
	static MultiplayerGame opponent;
	static byte lastCode;

	public static void Main(string[] args)
	{
		// Online unless OFFLINE=1: the stand-in answers the game's server and the connection check on this machine.
		if (Environment.GetEnvironmentVariable("OFFLINE") != "1")
		{
			Host.InternetReachable = true;
			WebServer.Version = Environment.GetEnvironmentVariable("SERVER_VERSION");
			WebServer.Serve("levels.example");
		}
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
			GameObject go = Shown(string.Join(" ", w, 1, w.Length - (hold ? 2 : 1)));
			if (go != null && hold)
				Host.Hold(go, float.Parse(w[w.Length - 1], CultureInfo.InvariantCulture));
			else if (go != null)
				Host.Tap(go);
		}
		else if (w[0] == "type")
		{
			GameObject go = Shown(w[1]);
			if (go != null)
				go.GetComponent<Text>().text = string.Join(" ", w, 2, w.Length - 2);
		}
		else if (w[0] == "opponent")
			Opponent(w[1]);
		else if (w[0] == "back")
			Host.Back();
		else if (w[0] == "pause")
			Host.Pause();
		else if (w[0] == "resume")
			Host.Resume();
		else if (w[0] == "wait")
			Run(float.Parse(w[1], CultureInfo.InvariantCulture));
		else
			Console.WriteLine("Commands: tap NAME, hold NAME SECONDS, type NAME TEXT, back, pause, resume, wait SECONDS,"
				+ " opponent join|throttle|wins|rematch, quit.");
	}

	static GameObject Shown(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null)
			Console.WriteLine("No object named \"" + name + "\".");
		else if (!go.activeInHierarchy)
			Console.WriteLine("\"" + name + "\" is not shown.");
		return go != null && go.activeInHierarchy ? go : null;
	}

	/// The other player of an online race: a second room client that joins the world the player waits in.
	static void Opponent(string act)
	{
		if (act == "join" && SelectWorld_BM.selectedWorld < 3)
			Console.WriteLine("No online race to join: tap OnlineWorld3, 4 or 5 first.");
		else if (act == "join")
		{
			opponent = new MultiplayerGame();
			// A code is told once while it repeats (the bike's controls come each frame).
			opponent.EventReceived = (code, data) =>
			{
				if (code != lastCode)
					Console.WriteLine("  [opponent received code " + (lastCode = code) + "]");
			};
			opponent.JoinRace(SelectWorld_BM.selectedWorld);
		}
		else if (opponent == null)
			Console.WriteLine("No opponent: opponent join first.");
		else if (act == "throttle")
			opponent.SendBikeControl(0, 1);
		else if (act == "wins")
			opponent.SendPlayerStatus(true);
		else if (act == "rematch")
			opponent.SendRematchRequest();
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
			// While a web request is out, game time keeps to real time, as a device's frames would.
			if (Host.RequestsOut > 0)
				System.Threading.Thread.Sleep((int)(Host.FrameTime * 1000));
			if (opponent != null)
				opponent.Service();
		}
	}
}
