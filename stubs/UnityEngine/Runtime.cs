// Stand-in for Unity's Time, Application, Input, PlayerPrefs and Mathf. The console host holds the
// buttons and the tilt; OpenURL and Quit print what a player would see.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame step times timeScale.</summary>
		public static float deltaTime;

		/// <summary>Scaled seconds since the game started.</summary>
		public static float time
		{
			get { return (float)Engine.time; }
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(Engine.levelNames, name));
		}

		public static void Quit()
		{
			Engine.Out.WriteLine("application quit");
			Engine.quit = true;
		}

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url)
		{
			Engine.Out.WriteLine("open URL " + url);
		}
	}

	public static class Input
	{
		/// <summary>The buttons the host holds down.</summary>
		public static readonly HashSet<string> held = new HashSet<string>();
		public static Vector3 acceleration;

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}
	}

	/// <summary>Kept in memory for as long as the program runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}

		public static float GetFloat(string key)
		{
			float value;
			floats.TryGetValue(key, out value);
			return value;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return a + (b - a) * t;
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}
}
