// Stand-in for the Unity engine's services: time, input, screen, application, log, saved
// preferences, resources, random numbers and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
		public static float unscaledDeltaTime = 1f / 60f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None, Return, Escape, Space, LeftArrow, RightArrow, P }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public static class Input
	{
		/// <summary>The keys the host holds down.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		internal static void BeginFrame() { before = now; now = new HashSet<KeyCode>(held); }
		public static bool GetKey(KeyCode k) { return now.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return now.Contains(k) && !before.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return !now.Contains(k) && before.Contains(k); }
		public static bool GetKeyDown(string name) { return Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k); }
		public static bool anyKeyDown => now.Any(k => !before.Contains(k));
		/// <summary>
		/// Only "Jump" is mapped, to Space, and any other name gives false here, whereas Unity
		/// throws an ArgumentException for a button its input settings lack.
		/// </summary>
		public static bool GetButtonDown(string button) { return button == "Jump" && GetKeyDown(KeyCode.Space); }
		public static float GetAxis(string axis)
		{
			// Any axis other than "Horizontal" gives 0 here, and "Horizontal" jumps straight to
			// -1, 0 or 1 with none of the smoothing of Unity's GetAxis.
			if (axis != "Horizontal") return 0;
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}
		public static int touchCount => 0;
		public static Touch GetTouch(int i) { throw new ArgumentOutOfRangeException(nameof(i)); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 96;
	}

	public static class SystemInfo
	{
		public static int graphicsPixelFillrate => -1;
		public static int processorCount => Environment.ProcessorCount;
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize => 0;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void Quit() { Engine.Output("[quit]"); Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Engine.Output("[url] " + url); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
		/// <summary>Goes to the hosting web page: the Kongregate page stand-in.</summary>
		public static void ExternalEval(string script) { KongregatePage.Eval(script); }
		public static void ExternalCall(string function, params object[] args) { KongregatePage.Call(function, args); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output("[log] " + message); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		/// <summary>Reads the file that the host names; a missing file is a first run.</summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// A key saved by SetString with text that is not a number makes float.Parse throw here,
		/// whereas Unity's GetFloat returns the default for a key of another type.
		/// </summary>
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out string v) ? float.Parse(v) : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value.ToString(); }
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<(string, Type), Object> blanks = new Dictionary<(string, Type), Object>();

		/// <summary>A registered asset; otherwise a blank placeholder of the type asked for, or null
		/// when no type is asked.</summary>
		public static Object Load(string path, Type type = null)
		{
			if (Engine.assets.TryGetValue(path, out Object asset) && (type == null || type.IsInstanceOfType(asset))) return asset;
			if (type == null) return null;
			// A path with no registered asset yields a new blank object of the asked type, kept
			// and returned again for later calls, whereas Unity's Resources.Load returns null for
			// a missing asset.
			if (!blanks.TryGetValue((path, type), out Object blank))
			{
				blank = (Object)Activator.CreateInstance(type);
				blank.name = path.Substring(path.LastIndexOf('/') + 1);
				blanks[(path, type)] = blank;
			}
			return blank;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers until InitState is called, unlike
		/// Unity, which seeds its generator differently at startup.
		/// </summary>
		private static System.Random rng = new System.Random(1);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static float Range(float min, float max) { return min + (float)(rng.Next() / (double)(int.MaxValue - 1)) * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	public class ExecuteInEditMode : Attribute { }
}
