// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Screen, Cursor, Application and Resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None, A, B, D, F, G, H, Q, S, W, Tab, Plus, Minus, LeftShift,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// Names are matched to KeyCode member names, ignoring case, so "w" works. Unity's spaced
		/// key names such as "left shift" throw here.
		/// </summary>
		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }

		public static float GetAxis(string axisName)
		{
			// An axis never set reads 0, whereas Unity throws an ArgumentException for an axis
			// that is not set up.
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		/// <summary>Stand-in hook: the key goes down now and stays held until Release.</summary>
		public static void Press(KeyCode key)
		{
			if (held.Add(key)) down.Add(key);
		}

		/// <summary>Stand-in hook: the key comes up now.</summary>
		public static void Release(KeyCode key)
		{
			if (held.Remove(key)) up.Add(key);
		}

		/// <summary>Stand-in hook: the axis reads this value until set again.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Application
	{
		/// <summary>Clears the scene and builds the one registered under that name.</summary>
		public static void LoadLevel(string name)
		{
			Engine.ClearScene();
			// A name with no registered builder throws KeyNotFoundException after the scene has
			// already been cleared.
			Engine.Scenes[name]();
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			assets.TryGetValue(path, out Object asset);
			return asset as T;
		}

		/// <summary>Stand-in hook: makes an asset loadable under that path.</summary>
		public static void Add(string path, Object asset) { assets[path] = asset; }
	}

	public class AsyncOperation
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
