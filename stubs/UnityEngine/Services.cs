// Stand-in for UnityEngine: static services Time, Debug, Mathf, Random, Input, Screen, Application, Handheld and their enums.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Runtime.time;
		public static float deltaTime => Runtime.deltaTime;
		public static float realtimeSinceStartup => (float)Runtime.time;
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Log?.Invoke(message?.ToString() ?? "Null");

		public static void LogWarning(object message) => EngineHost.Log?.Invoke("[Warning] " + (message?.ToString() ?? "Null"));

		public static void LogError(object message) => EngineHost.Log?.Invoke("[Error] " + (message?.ToString() ?? "Null"));

		public static void LogException(Exception exception) => EngineHost.Log?.Invoke("[Exception] " + exception);
	}

	public static class Mathf
	{
		public static int Abs(int value) => Math.Abs(value);
		public static float Abs(float f) => Math.Abs(f);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		public static void InitState(int seed) => s_random = new System.Random(seed);

		// [0, 1] with both ends included, as Unity's.
		public static float value => s_random.Next(0, 16777217) / 16777216f;

		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			return min < max ? s_random.Next(min, max) : max + 1 + s_random.Next(min - max);
		}

		public static float Range(float min, float max) => min + (max - min) * value;
	}

	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Pause = 19,
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Runtime.keysDown.Contains(key);

		/// <summary>
		/// Always 0 in this stub, so no touch is ever seen, whereas Unity reports the current
		/// number of touches.
		/// </summary>
		public static int touchCount => 0;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		static int s_width = 1280;
		static int s_height = 800;

		public static int width => s_width;
		public static int height => s_height;
		public static float dpi => 160f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static Resolution[] resolutions => new[]
		{
			new Resolution { width = 1024, height = 600 },
			new Resolution { width = 1280, height = 800 },
			new Resolution { width = 1920, height = 1200 }
		};

		/// <summary>
		/// The fullscreen argument is ignored in this stub; Unity applies it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_width = width;
			s_height = height;
		}
	}

	public enum SystemLanguage
	{
		English = 10
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput = 2
	}

	public static class Application
	{
		/// <summary>
		/// Always English in this stub, whereas Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;

		/// <summary>
		/// Only logs the URL in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Log?.Invoke("Application.OpenURL: " + url);

		public static void Quit()
		{
			if (Runtime.quitRequested)
			{
				return;
			}
			foreach (MonoBehaviour mb in Runtime.behaviours.ToArray())
			{
				if (!mb.m_destroyed && mb.m_awoken && mb.gameObject.activeInHierarchy)
				{
					Runtime.Message(mb, "OnApplicationQuit");
				}
			}
			PlayerPrefs.Save();
			Runtime.quitRequested = true;
		}
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs and returns true in this stub, ignoring bgColor; Unity plays the movie.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			EngineHost.Log?.Invoke("Handheld.PlayFullScreenMovie: " + path + " (" + controlMode + ")");
			return true;
		}
	}
}
