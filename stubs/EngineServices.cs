// Stand-in for the Unity engine: time, input, screen, application, scene loading, saved
// preferences, logging and web requests, on a simulated clock so that runs repeat.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledTime, realTime, frameDelta;
		internal static bool inFixed;
		public static float timeScale = 1;
		public static float time { get { return scaledTime; } }
		public static float deltaTime { get { return inFixed ? Host.FixedStep * timeScale : frameDelta; } }
		public static float realtimeSinceStartup { get { return realTime; } }
		internal static void BeginFrame(float dt)
		{
			realTime += dt;
			frameDelta = dt * timeScale;
			scaledTime += frameDelta;
		}
		internal static void Reset() { scaledTime = realTime = frameDelta = 0; timeScale = 1; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		static bool down, held, up;
		static Vector3 mouse;
		static KeyCode key;
		public static bool multiTouchEnabled = true;
		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 can be down here, driven by the touch of finger 0, while Unity also
		/// reports other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return key == k && k != KeyCode.None; }
		internal static void Clear() { current = new Touch[0]; down = held = up = false; key = KeyCode.None; }
		internal static void SetKey(KeyCode k) { key = k; }
		internal static void SetTouch(Vector2 position, TouchPhase phase)
		{
			current = new[] { new Touch { fingerId = 0, phase = phase, position = position } };
			mouse = position;
			down = phase == TouchPhase.Began;
			up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			held = !up;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields that code may overwrite, unlike Unity, where width and height are
		/// read-only and follow the real window or device.
		/// </summary>
		public static int width = 1080, height = 1920;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int level;
		/// <summary>Called at the end of each frame: four frames to load.</summary>
		internal void Advance()
		{
			progress = Math.Min(1f, progress + 0.25f);
			if (progress >= 1f) { isDone = true; Host.pendingLoad = level; }
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool genuineCheckAvailable { get { return false; } }
		public static void LoadLevel(int index) { Host.pendingLoad = index; }
		/// <summary>
		/// A name that was never registered throws KeyNotFoundException from the dictionary here,
		/// while Unity logs an error and loads nothing.
		/// </summary>
		public static void LoadLevel(string name) { Host.pendingLoad = Host.IndexOf(name); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Host.pendingAsync = new AsyncOperation { level = index };
			return Host.pendingAsync;
		}
		/// <summary>
		/// This only logs the URL, while Unity opens it with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		/// <summary>Sends OnApplicationQuit to every object, saves the preferences and ends the run.</summary>
		public static void Quit()
		{
			if (Host.Quitted) return;
			Host.Quitted = true;
			foreach (GameObject go in Host.Objects()) Host.Send(go, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}

	/// <summary>Saved values in a plain text file, one key=value a line; the file is named by the
	/// environment variable GAME_PREFS (default playerprefs.txt in the working folder).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string Path { get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt"; } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
					{
						int i = line.IndexOf('=');
						if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save()
		{
			File.WriteAllLines(Path, Values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	/// <summary>A web request on the framework's HTTP client (http://) or file reading (file://);
	/// a failed load sets error.</summary>
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task<byte[]> task;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			task = System.Threading.Tasks.Task.Run(async () =>
			{
				if (url.StartsWith("file://")) return File.ReadAllBytes(new Uri(url).LocalPath);
				HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				r.EnsureSuccessStatusCode();
				return await r.Content.ReadAsByteArrayAsync();
			});
		}
		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
		public Texture2D texture { get { return Texture2D.FromBytes(task.IsCompletedSuccessfully ? task.Result : null); } }
	}
}
