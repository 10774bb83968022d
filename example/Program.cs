// Does the engine's part: registers the three scenes, loads scene 0 and runs a command script
// from standard input, or from the file named as the argument (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!Host.Quitted && (line = input.ReadLine()) != null) Execute(line);
		Application.Quit();
	}

	/// <summary>Registers the scenes and loads scene 0, as the engine does at start.</summary>
	public static void Start()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene(0);
	}

	/// <summary>Runs one command line; '#' starts a comment.</summary>
	public static void Execute(string line)
	{
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "seed": Host.Seed(int.Parse(w[1])); break;
			case "wait": Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "press": Press(w[1], w.Length > 2 ? w[2] : null); break;
			case "swipe":
				Vector2 d = w[1] == "up" ? new Vector2(0, 300) : w[1] == "down" ? new Vector2(0, -300) : w[1] == "left" ? new Vector2(-300, 0) : new Vector2(300, 0);
				Host.Swipe(d);
				break;
			case "key": Host.Key(KeyCode.Escape); Host.Step(); break;
			case "screen": Console.Write(Screen()); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	/// <summary>Calls Component.Method on the active object that holds the component, as its button would;
	/// the handler's exception is logged, as the engine does. CreditCoins is a paid purchase's, no button's.</summary>
	public static void Press(string target, string arg)
	{
		if (target == "GUIListener.CreditCoins") { Console.WriteLine("press: " + target + " is not a button"); return; }
		string[] p = target.Split('.');
		Component c = Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(x => x.GetType().Name == p[0]);
		if (c == null) { Console.WriteLine("press: no active " + p[0]); return; }
		MethodInfo m = c.GetType().GetMethod(p[1], BindingFlags.Public | BindingFlags.Instance);
		if (m == null) { Console.WriteLine("press: no method " + target); return; }
		object[] a = m.GetParameters().Select(x => Arg(x.ParameterType, arg)).ToArray();
		try { m.Invoke(c, a); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		Host.Step();
	}

	static object Arg(Type t, string arg)
	{
		if (t == typeof(GameObject)) return Host.Objects().FirstOrDefault(g => g.name == arg);
		if (t == typeof(string)) return arg;
		return Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene, the ball, coins and gems, what lies ahead in each lane, and every shown text.</summary>
	public static string Screen()
	{
		var s = new System.Text.StringBuilder();
		s.AppendLine("scene " + Application.loadedLevel);
		bool tutorial = Application.loadedLevel == 2;
		GameObject ball = tutorial ? CameraTarget_tutorial.mainBall : CameraTarget.mainBall;
		float z = ball != null ? ball.transform.position.z : 0;
		float distance = tutorial ? BallSwipeController_tutorial.distanceTraveled : BallSwipeController.distanceTraveled;
		if (ball != null) s.AppendLine("ball " + ball.transform.position + (ball.activeSelf ? "" : " (inactive)") + " distance " + distance.ToString("F1", CultureInfo.InvariantCulture));
		s.AppendLine("coins " + BallSwipeController.coinsCollected + " gems " + BallSwipeController.gemsCollected);
		foreach (float lane in new[] { -4f, 0f, 4f })
		{
			var ahead = Host.Objects().Where(g => g.activeInHierarchy && g.transform.parent == null && g.GetComponent<Collider>() != null
				&& Math.Abs(g.transform.position.x - lane) < 1.5f && g.transform.position.z + g.transform.localScale.z / 2 >= z
				&& g.transform.position.z - g.transform.localScale.z / 2 <= z + 60 && g.tag != "Untagged")
				.OrderBy(g => g.transform.position.z)
				.Select(g => string.Format(CultureInfo.InvariantCulture, "{0} {1:F0}..{2:F0}", g.tag, g.transform.position.z - g.transform.localScale.z / 2, g.transform.position.z + g.transform.localScale.z / 2));
			s.AppendLine("lane " + lane + ": " + string.Join(", ", ahead));
		}
		foreach (GameObject g in Host.Objects().Where(g => g.activeInHierarchy))
		{
			Text t = g.GetComponent<Text>();
			if (t != null && t.enabled) s.AppendLine(Path(g.transform) + ": " + t.text.Replace("\n", " "));
		}
		return s.ToString();
	}

	static string Path(Transform t) { return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name; }
}
