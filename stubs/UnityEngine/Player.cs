// Part of the stand-in for the Unity engine (not Unity's code): Player, the host API that plays Unity's part
// (loads a scene, runs frames, feeds input, makes prefabs and blank art). Not a Unity API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static TextWriter Log { get; set; } = Console.Error;
		public static bool Strict { get; set; }
		// A development build (Debug.isDebugBuild), where the game's debug keys work; players run a release build.
		public static bool DebugBuild { get; set; }
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> OpenedUrls = new List<string>();

		public static NetworkReachability InternetReachability
		{
			get => Application.reachability;
			set => Application.reachability = value;
		}

		static string prefsFile;
		// Setting it makes PlayerPrefs the file's content (none when the file does not exist).
		public static string PrefsFile
		{
			get => prefsFile;
			set { prefsFile = value; if (!string.IsNullOrEmpty(value)) PlayerPrefs.Read(value); }
		}
		public static void SavePrefs() => PlayerPrefs.Write();

		// Drops the current scene, builds the new one, then wakes every component in the order it was added.
		public static void Load(Action buildScene)
		{
			Engine.Builder = buildScene;
			Time.Reset();
			Input.Reset();
			keyFree.Clear();
			pointerFree = 0;
			QuitRequested = false;
			OpenedUrls.Clear();
			Engine.LoadScene();
		}

		public static void Frame() => Engine.Frame();

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Frame();
		}

		static readonly Dictionary<KeyCode, int> keyFree = new Dictionary<KeyCode, int>();
		static int pointerFree;

		// Held down on the next free frame, released on the frame after.
		public static void Press(KeyCode key)
		{
			int f = Math.Max(Time.frameCount + 1, keyFree.TryGetValue(key, out int k) ? k : 0);
			Input.Schedule(f, () => Input.KeyDown(key));
			Input.Schedule(f + 1, () => Input.KeyUp(key));
			keyFree[key] = f + 2;
		}

		// Mouse button 0 and touch 0 go down on the next free frame and come up 3 frames later.
		public static void Tap(Vector3 screenPoint)
		{
			int f = NextPointerFrame();
			Input.Schedule(f, () => Input.PointerDown(screenPoint));
			Input.Schedule(f + 3, Input.PointerUp);
			pointerFree = f + 4;
		}

		public static void Tap(GameObject target) => Tap(ScreenPoint(target));

		public static void PointerDown(Vector3 screenPoint) { int f = NextPointerFrame(); Input.Schedule(f, () => Input.PointerDown(screenPoint)); pointerFree = f + 1; }
		public static void PointerMove(Vector3 screenPoint) { int f = NextPointerFrame(); Input.Schedule(f, () => Input.PointerMove(screenPoint)); pointerFree = f + 1; }
		public static void PointerUp() { int f = NextPointerFrame(); Input.Schedule(f, Input.PointerUp); pointerFree = f + 1; }
		static int NextPointerFrame() => Math.Max(Time.frameCount + 1, pointerFree);

		// Where the object shows on screen through the enabled camera that has it in front, Camera.main first.
		public static Vector3 ScreenPoint(GameObject target)
		{
			if (target == null) throw new ArgumentNullException(nameof(target));
			Collider col = target._comps.OfType<Collider>().FirstOrDefault(c => c.enabled);
			Vector3 p = col != null ? col.bounds.center : target.transform.position;
			var cams = new List<Camera>();
			if (Camera.main != null) cams.Add(Camera.main);
			cams.AddRange(Camera.allCameras);
			foreach (Camera cam in cams)
			{
				Vector3 s = cam.WorldToScreenPoint(p);
				if (s.z > 0f && s.x >= 0f && s.x <= Screen.width && s.y >= 0f && s.y <= Screen.height) return new Vector3(s.x, s.y, 0f);
			}
			throw new InvalidOperationException("No enabled camera shows " + target.name);
		}

		// A template outside the scene: not found, never updated, woken only in its Instantiate clones.
		public static GameObject Prefab(string name, params Type[] components)
		{
			var go = new GameObject(name, true);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// Fills each unset art or object field (null, or an empty array or list) with blank placeholders named
		// after the field; arrays and lists get 64 entries.
		public static void Blank(Component c)
		{
			const int n = 64;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Player).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags))
				{
					object v = f.GetValue(c);
					bool unset = v == null || (v is Array a && a.Length == 0) || (v is System.Collections.IList l && l.Count == 0);
					if (!unset) continue;
					string s = f.Name;
					Type ft = f.FieldType;
					object fill =
						ft == typeof(Sprite) ? new Sprite(s) :
						ft == typeof(Sprite[]) ? Enumerable.Range(0, n).Select(i => new Sprite(s + "_" + i)).ToArray() :
						ft == typeof(List<Sprite>) ? Enumerable.Range(0, n).Select(i => new Sprite(s + "_" + i)).ToList() :
						ft == typeof(AudioClip) ? new AudioClip(s) :
						ft == typeof(AudioClip[]) ? Enumerable.Range(0, n).Select(i => new AudioClip(s + "_" + i)).ToArray() :
						ft == typeof(Material) ? new Material(s) :
						ft == typeof(GameObject) ? Prefab(s) :
						ft == typeof(GameObject[]) ? Enumerable.Range(0, n).Select(i => Prefab(s + "_" + i)).ToArray() :
						(object)null;
					if (fill != null) f.SetValue(c, fill);
				}
		}
	}
}
