// Stand-in for the Unity engine: time, input, player prefs, application, debug log and handheld.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Host.Step sets this each frame to a fixed 1/60 second times timeScale, where Unity
		/// measures the real frame time.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		/// <summary>
		/// A key is held only in the one frame after Host.Press, so this matches GetKeyDown; Unity
		/// answers true for as long as the key stays held.
		/// </summary>
		public static bool GetKey(KeyCode key)
		{
			return Host.down.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Host.up.Contains(key);
		}
	}

	// Kept as key=value lines in PlayerPrefs.txt in the working directory: read at first use,
	// written by Save.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static string GetString(string key)
		{
			return Prefs.TryGetValue(key, out var value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			return int.TryParse(GetString(key), out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Host.nextLevel = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print(message == null ? "Null" : message.ToString());
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large = 0
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Debug.Log("Handheld.SetActivityIndicatorStyle " + style);
		}

		public static void StartActivityIndicator()
		{
			Debug.Log("Handheld.StartActivityIndicator");
		}
	}

	// The game only holds these in fields; nothing here calls Android.
	public class AndroidJavaObject
	{
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
	}
}

namespace UnityEngine.UI
{
}
