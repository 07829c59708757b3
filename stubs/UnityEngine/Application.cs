// Part of the stand-in for the Unity engine (not Unity's code): Time, Application, Debug, Social, UnityEngine.UI.
using System;

namespace UnityEngine
{
	// 60 frames a second; time and deltaTime follow timeScale, the unscaled values do not.
	public static class Time
	{
		internal static double _time, _unscaled;
		static int frames;
		static float scale = 1f;

		public static float time => (float)_time;
		public static float deltaTime => scale / 60f;
		public static float unscaledDeltaTime => 1f / 60f;
		public static float unscaledTime => (float)_unscaled;
		public static int frameCount => frames;
		public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }

		internal static void Advance()
		{
			frames++;
			_time += scale / 60.0;
			_unscaled += 1.0 / 60.0;
		}

		internal static void Reset()
		{
			frames = 0;
			_time = _unscaled = 0;
			scale = 1f;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static NetworkReachability internetReachability => reachability;
		/// <summary>
		/// Fixed values here; Unity reads them from the player settings.
		/// </summary>
		public static string productName => "game";
		public static string version => "1.0";
		public static int targetFrameRate { get; set; } = -1;
		public static void OpenURL(string url) => Player.OpenedUrls.Add(url);
		public static void Quit() => Player.QuitRequested = true;
		/// <summary>
		/// The index is ignored here, unlike Unity, which loads that build index's scene.
		/// </summary>
		public static void LoadLevel(int index) => Engine.ReloadRequested = true;
	}

	public static class Debug
	{
		public static bool isDebugBuild => Player.DebugBuild;
		public static void Log(object message) => Player.Log.WriteLine(Text(message));
		public static void LogError(object message) => Player.Log.WriteLine("Error: " + Text(message));
		public static void LogException(Exception exception) => Player.Log.WriteLine("Exception: " + exception);
		static string Text(object m) => m == null ? "Null" : m.ToString();
	}

	// No sign-in service here: authentication answers false.
	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();
	}

	public sealed class LocalUser
	{
		public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
	}
}

namespace UnityEngine.UI
{
	// The scripts import this namespace but use none of its types.
	static class Unused { }
}
