// A plain stand-in for the Unity engine's input and saved preferences; the host sets the input state before each frame.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Down and Up are true in the frame in which the held state changed.</summary>
	public static class Input
	{
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static bool mouseHeldBefore;
		static HashSet<KeyCode> keysHeldBefore = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => keysHeld.Contains(key) && !keysHeldBefore.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !mouseHeldBefore;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;

		internal static void EndFrame()
		{
			mouseHeldBefore = mouseHeld;
			keysHeldBefore = new HashSet<KeyCode>(keysHeld);
		}

		internal static void Clear()
		{
			mouseHeld = mouseHeldBefore = false;
			touches = new Touch[0];
			keysHeld.Clear();
			keysHeldBefore.Clear();
		}
	}

	/// <summary>Key=value lines in PlayerPrefs.txt in the working folder, read at the first call and written on every change.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> prefs => saved ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		/// <summary>0 when the key is not saved.</summary>
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

		public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(FileName, saved.Select(pair => pair.Key + "=" + pair.Value));

		internal static void Forget() => saved = null;
	}
}
