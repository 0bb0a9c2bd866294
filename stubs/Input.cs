// Stand-in for the engine's device, clock and storage: Input holds what player/ sets, Time runs in
// fixed frames of 0.02 s, and PlayerPrefs keep their values in PlayerPrefs.txt in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, D, Space, Escape }

	public enum TouchPhase { Stationary }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by player/: the pointer (y counts from the bottom of the screen) and the device's tilt.
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		private static bool mouse;
		private static bool mousePressed;
		// This device has no touch screen.
		private static readonly Touch[] touches = new Touch[0];

		public static bool anyKey { get { return keys.Count > 0 || mouse; } }
		public static int touchCount { get { return touches.Length; } }

		// Set by player/ between frames: a key or button that goes down counts as pressed in the
		// next frame only.
		public static void SetKey(KeyCode key, bool held)
		{
			if (held && keys.Add(key)) {
				pressed.Add(key);
			} else if (!held) {
				keys.Remove(key);
			}
		}

		public static void SetMouseButton(bool held)
		{
			mousePressed |= held && !mouse;
			mouse = held;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return mouse;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mousePressed;
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			mousePressed = false;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The named scene replaces the current one at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.LoadAtEndOfFrame(name);
		}

		// As the engine does on quitting, the PlayerPrefs are written.
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.Log("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		private static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		// One "int|float<TAB>key<TAB>value" a line.
		static PlayerPrefs()
		{
			if (!File.Exists(file)) {
				return;
			}
			foreach (string[] part in File.ReadAllLines(file).Select(line => line.Split('\t'))) {
				if (part[0] == "int") {
					ints[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				} else {
					floats[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
				}
			}
		}

		// A missing key reads 0.
		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float value;
			floats.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, ints.Select(p => "int\t" + p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture))
				.Concat(floats.Select(p => "float\t" + p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture))));
		}
	}
}
