// Stand-in for UnityEngine: EngineHost, the hooks by which the player and tests drive the stand-in engine (not a Unity type).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		static string s_prefsFolder;
		static string s_resourcesFolder;

		public static string PlayerPrefsFolder
		{
			get
			{
				if (s_prefsFolder is null)
				{
					string env = Environment.GetEnvironmentVariable("ELDERSIGN_PREFS");
					s_prefsFolder = !string.IsNullOrEmpty(env) ? env : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".eldersign");
				}
				return s_prefsFolder;
			}
			set
			{
				s_prefsFolder = value;
				PlayerPrefs.Drop();
			}
		}

		public static string ResourcesFolder
		{
			get => s_resourcesFolder ??= Path.Combine(AppContext.BaseDirectory, "Resources");
			set => s_resourcesFolder = value;
		}

		public static float FrameTime { get; set; } = 1f / 30f;

		public static event Action<float> Tick;

		public static Action<string> Log = Console.WriteLine;

		public static void RegisterScene(string name, Action build) => Runtime.scenes[name] = build;

		public static void LoadScene(string name, bool additive) => Runtime.LoadScene(name, additive);

		public static void Step() => Runtime.Step();

		public static void RunFor(float seconds)
		{
			double end = Runtime.time + seconds - 1e-6;
			while (Runtime.time < end && !Runtime.quitRequested)
			{
				Runtime.Step();
			}
		}

		public static void Reset() => Runtime.Reset();

		public static void PressKey(KeyCode key) => Runtime.keysPending.Add(key);

		public static bool QuitRequested => Runtime.quitRequested;

		public static IEnumerable<GameObject> RootObjects => Runtime.RootObjects();

		public static string CurrentScene => Runtime.currentScene;

		internal static void RaiseTick(float deltaTime)
		{
			if (Tick is null)
			{
				return;
			}
			foreach (Action<float> handler in Tick.GetInvocationList())
			{
				try
				{
					handler(deltaTime);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
