// A plain stand-in for the Unity engine (not the engine itself): input, time, physics,
// preferences and what the device would do, with only the members that the game's scripts and
// the start call. What a device or the OS would do is printed as one line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Texture2D { public string name; }
	public class AudioClip { public string name; }

	/// <summary>The mouse, its "Fire1" button, touches and keys of one frame, set by the start.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, button, buttonUp;
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyUp;

		public static int touchCount => touches.Length;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && buttonDown;
		public static bool GetButton(string buttonName) => buttonName == "Fire1" && button;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && buttonUp;
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == keyUp;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		/// <summary>The scene asked for during this frame, and whether the program was asked to quit.</summary>
		public static string levelToLoad;
		public static bool quitting;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
			System.Console.WriteLine("scene loaded: " + name);
		}

		public static void OpenURL(string url) => System.Console.WriteLine("URL opened: " + url);

		public static void Quit()
		{
			quitting = true;
			System.Console.WriteLine("quitting");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	/// <summary>Whole-number preferences kept between runs, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";

		static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Physics
	{
		/// <summary>The nearest collider of an active object that the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var collider in GameObject.scene.Where(g => g.active).Select(g => g.GetComponent<Collider>()).Where(c => c != null))
			{
				float distance = collider.Enter(origin, direction);
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hit = new RaycastHit { collider = collider, point = origin + direction * distance };
				}
			}
			return hit.collider != null;
		}

		public static void Simulate(float step)
		{
			foreach (var body in GameObject.scene.Select(g => g.rigidbody).Where(b => b != null))
				body.Step(step);
		}
	}
}
