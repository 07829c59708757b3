// Part of the stand-in for the Unity engine (not Unity's code): keyboard, mouse and touch input, fed by Player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown, mouseUp;
		static Vector3 mouse;
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly List<(int frame, long seq, Action act)> scheduled = new List<(int, long, Action)>();
		static long seq;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetKey(string name) => held.Contains(Key(name));

		/// <summary>
		/// Only button 0 is ever reported, so buttons 1 and 2 always read false here, unlike Unity,
		/// which reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static Vector3 mousePosition => mouse;

		public static Touch[] touches => touchList.ToArray();

		// Unity's key names: "a", "1", "[1]", "up", "enter", "f1", ...
		static KeyCode Key(string name)
		{
			string n = name.Trim().ToLowerInvariant();
			if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
			if (n.Length == 3 && n[0] == '[' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
			if (n == "up" || n == "down" || n == "left" || n == "right") n += "arrow";
			if (n == "enter") n = "return";
			if (Enum.TryParse(n.Replace(" ", ""), true, out KeyCode k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		internal static void Schedule(int frame, Action act) => scheduled.Add((frame, seq++, act));

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); scheduled.Clear();
			mouseHeld = mouseDown = mouseUp = false;
		}

		// Start of a frame: last frame's edges end, then this frame's queued input becomes current.
		internal static void NextFrame(int frame)
		{
			down.Clear();
			up.Clear();
			mouseDown = mouseUp = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
			var now = scheduled.Where(s => s.frame <= frame).OrderBy(s => s.frame).ThenBy(s => s.seq).ToList();
			scheduled.RemoveAll(s => s.frame <= frame);
			foreach (var s in now) s.act();
		}

		internal static void KeyDown(KeyCode k) { if (held.Add(k)) down.Add(k); }
		internal static void KeyUp(KeyCode k) { if (held.Remove(k)) up.Add(k); }

		internal static void PointerDown(Vector3 p)
		{
			if (mouseHeld) { PointerMove(p); return; }
			mouseHeld = mouseDown = true;
			mouse = new Vector3(p.x, p.y, 0f);
			touchList.Add(new Touch { fingerId = 0, position = mouse, phase = TouchPhase.Began });
		}

		internal static void PointerMove(Vector3 p)
		{
			mouse = new Vector3(p.x, p.y, 0f);
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = mouse, phase = TouchPhase.Moved };
		}

		internal static void PointerUp()
		{
			if (!mouseHeld) return;
			mouseHeld = false;
			mouseUp = true;
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Ended };
		}
	}

	/// <summary>
	/// Far fewer keys are defined than in Unity, so GetKey with a name Unity knows but this enum
	/// lacks, such as "space", throws here, while Unity returns its state.
	/// </summary>
	public enum KeyCode
	{
		Return = 13, Escape = 27,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, E = 101, F, G, I = 105, J, K, N = 110, O, Q = 113, R, T = 116, W = 119,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Menu = 319,
	}
}
