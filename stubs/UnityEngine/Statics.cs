// Engine stand-in, not the engine: time, input, screen, saved settings, scene loading and logging,
// as this project's scripts use them. The host sets input and reads the rest (see Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static float time;

		/// <summary>This frame's length in game time: the host's step times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode { A = 97, S = 115, W = 119, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Mouse0 = 323, Mouse1 = 324 }

	/// <summary>
	/// Keys by name ("c", "8", "space", "mouse 0" for the left button, "mouse 1" for the right). The
	/// host presses and releases them between frames; a press or release is seen for one frame.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), released = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>In pixels, (0, 0) at the bottom left; the host sets it.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return pressed.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return released.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }

		/// <summary>"Horizontal", "Mouse X", "Mouse Y" or "Mouse ScrollWheel", as the host last set it; 0 before.</summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }

		/// <summary>Alpha1 is "1", A is "a", Mouse0 is "mouse 0".</summary>
		static string Name(KeyCode key)
		{
			string name = key.ToString();
			if (name.StartsWith("Alpha")) return name.Substring(5);
			if (name.StartsWith("Mouse")) return "mouse " + name.Substring(5);
			return name.ToLowerInvariant();
		}

		public static void Press(string name)
		{
			if (held.Add(name)) pressed.Add(name);
		}

		public static void Release(string name)
		{
			if (held.Remove(name)) released.Add(name);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			axes.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true, lockCursor;
	}

	public static class GUI
	{
		/// <summary>What was drawn last, and where.</summary>
		public static Rect lastDrawnRect;
		public static Texture lastDrawnTexture;

		public static void DrawTexture(Rect position, Texture image)
		{
			lastDrawnRect = position;
			lastDrawnTexture = image;
		}
	}

	/// <summary>Settings saved for the life of the process; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) { return saved.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key, float defaultValue = 0) { return saved.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		internal static string levelToLoad;

		/// <summary>The scene that stands now: set by the host when it builds one, and by a load when it takes effect.</summary>
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Whether a script asked to quit.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>At the end of this frame the scene's objects are destroyed and loadedLevelName becomes this name.</summary>
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit() { quitRequested = true; }
	}

	public static class Debug
	{
		/// <summary>Every message logged since the host last reset the scene.</summary>
		public static readonly List<string> messages = new List<string>();

		public static void Log(object message) { messages.Add(message?.ToString()); }
	}

	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public sealed class HideInInspector : Attribute { }
}
