// Shared helpers: each test starts the engine stand-in afresh on its own PlayerPrefs file, with
// the example's scenes, and drives it through the example's own commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();

	protected Game()
	{
		File.WriteAllText(prefs, "");
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
		Host.Reset();
		// The game keeps its run on statics: each test begins with none going.
		GUIListener.startNewGame = GUIListener.active = GUIListener.saveMeCalled = BallSwipeController.pauseGame = false;
		GUIListener_tutorial.startNewGame = true;
		BallSwipeController.distanceTraveled = BallSwipeController_tutorial.distanceTraveled = 0;
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefs);
	}

	/// <summary>Starts the game at scene 0, as the engine does, and runs the commands.</summary>
	protected static void Start(params string[] commands)
	{
		Program.Start();
		Do(commands);
	}

	protected static void Do(params string[] commands) { foreach (string c in commands) Program.Execute(c); }

	/// <summary>Runs frames until done, for at most 15 s of game time.</summary>
	protected static void Until(Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Host.Step(); }

	protected static GameObject Find(string path)
	{
		string[] p = path.Split('/');
		GameObject root = Host.Objects().FirstOrDefault(g => g.name == p[0] && (g.transform.parent == null || p.Length == 1));
		return p.Length == 1 || root == null ? root : root.transform.Find(string.Join("/", p.Skip(1)))?.gameObject;
	}

	protected const string UI = "Canvas(Clone)/UI/";

	/// <summary>Whether the object under the game's canvas is shown.</summary>
	protected static bool Shown(string path) { return Find(UI + path).activeInHierarchy; }

	protected static string TextOf(string path) { return Find(path).GetComponent<Text>().text; }

	/// <summary>What the action writes to the console.</summary>
	protected static string Logged(Action act)
	{
		TextWriter was = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); }
		finally { Console.SetOut(was); }
		return log.ToString().Replace("\r", "");
	}

	protected static string Logged(params string[] commands) { return Logged(() => Do(commands)); }

	/// <summary>Saves the tutorial as used, so that Play starts a run.</summary>
	protected static void TutorialUsed()
	{
		PlayerPrefs.SetString("Tutorial", "True");
		PlayerPrefs.Save();
	}
}
