// The start: plays the Unity host's part. Loads a scene (space or slots), runs frames
// and carries out the commands given on the command line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static readonly string[] Commands = { "run", "key", "tap", "send", "prefs", "text", "get" };

	/// <summary>
	/// Options are read up to the first scene name; every later word is a command or its argument,
	/// so an option placed after the scene ends the run as an unknown command.
	/// </summary>
	public static int Main(string[] args)
	{
		var queue = new Queue<string>(args);
		// Set first so --prefs can replace it.
		Player.PrefsFile = "playerprefs.txt";
		Action scene = null;
		while (queue.Count > 0 && scene == null)
		{
			string a = queue.Dequeue();
			if (a == "--prefs") Player.PrefsFile = queue.Dequeue();
			else if (a == "--seed") UnityEngine.Random.InitState(int.Parse(queue.Dequeue()));
			else if (a == "--offline") Player.InternetReachability = NetworkReachability.NotReachable;
			else if (a == "--debug") Player.DebugBuild = true;
			else if (a == "space") scene = Scenes.Space;
			else if (a == "slots") scene = Scenes.Slots;
			else { Console.Error.WriteLine("usage: [--prefs FILE] [--seed N] [--offline] [--debug] space|slots [COMMAND ...]"); return 2; }
		}
		if (scene == null) { Console.Error.WriteLine("usage: [--prefs FILE] [--seed N] [--offline] [--debug] space|slots [COMMAND ...]"); return 2; }
		Player.Load(scene);
		Player.Frame();
		// A quit request stops the commands yet still saves prefs; usage errors and unknown
		// commands return unsaved.
		while (queue.Count > 0 && !Player.QuitRequested)
		{
			string c = queue.Dequeue();
			switch (c)
			{
				// Invariant culture: '0.5' reads alike under every locale.
				case "run": Player.Run(float.Parse(queue.Dequeue(), CultureInfo.InvariantCulture)); break;
				// The key is a KeyCode member name such as Escape.
				case "key": Player.Press((KeyCode)Enum.Parse(typeof(KeyCode), queue.Dequeue())); Player.Run(2f / 60f); break;
				case "tap": Ready(); TapShown(queue.Dequeue()); Player.Run(5f / 60f); break;
				case "send": Send(queue); break;
				case "prefs": Prefs(queue); break;
				case "text": Console.WriteLine(GameObject.Find(queue.Dequeue()).GetComponent<TextMesh>().text); break;
				case "get": Console.WriteLine(Get(queue)); break;
				default: Console.Error.WriteLine("unknown command: " + c); return 2;
			}
		}
		Player.SavePrefs();
		return 0;
	}

	// A person taps again once the game takes taps again (Button's lockout after a tap).
	public static void Ready()
	{
		// Capped at 300 frames so a lockout that never ends can't hang the run.
		for (int n = 0; n < 300 && Button.min_time_to_press_any_button_again > 0; n++) Player.Frame();
	}

	// what is off screen can't be tapped: say so and go on
	static void TapShown(string name)
	{
		try { Player.Tap(GameObject.Find(name)); }
		catch (InvalidOperationException e) { Console.Error.WriteLine(e.Message); }
	}

	/// <summary>
	/// An optional argument counts only if it isn't a command word: in 'send Obj m run 1' m is sent
	/// bare and run follows.
	/// </summary>
	static bool Arg(Queue<string> q) => q.Count > 0 && !Commands.Contains(q.Peek());

	// What only a paid purchase calls; the store stand-in answers unpaid, so the start does not call it.
	static readonly string[] PaidOnly = { "buy_purchace", "purchace_get_resources" };

	static void Send(Queue<string> q)
	{
		string name = q.Dequeue(), method = q.Dequeue();
		if (PaidOnly.Contains(method))
		{
			// Its optional argument is dropped too, keeping the next command at the queue head.
			if (Arg(q)) q.Dequeue();
			Console.Error.WriteLine("send: " + method + " is what a paid purchase calls; the store stand-in answers unpaid, so the start does not call it");
			return;
		}
		GameObject target = GameObject.Find(name);
		if (!Arg(q)) { target.SendMessage(method); Player.Frame(); return; }
		string a = q.Dequeue();
		// '7' goes as int 7, a word with '/' as the object at that path, any other word as the
		// first object so named; with no match the raw string is sent.
		object arg = int.TryParse(a, out int i) ? i : (object)(a.Contains('/') ? GameObject.Find(a) : FindExisting(a)) ?? a;
		target.SendMessage(method, arg);
		Player.Frame();
	}

	/// <summary>
	/// Takes the first object from all Transforms whose name matches exactly, or null.
	/// </summary>
	static GameObject FindExisting(string name) =>
		UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

	static void Prefs(Queue<string> q)
	{
		while (Arg(q))
		{
			string k = q.Dequeue();
			int eq = k.IndexOf('=');
			if (eq < 0) { Console.WriteLine(k + "=" + PrefValue(k)); continue; }
			// Split at the first '=': 'coins=100' stores int 100, 'title=a=b' the string 'a=b'.
			string key = k.Substring(0, eq), value = k.Substring(eq + 1);
			if (int.TryParse(value, out int i)) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, value);
		}
	}

	/// <summary>
	/// The stored type is unknown, so a non-empty string wins, then a non-zero float, else the int.
	/// </summary>
	static string PrefValue(string key)
	{
		string s = PlayerPrefs.GetString(key);
		if (s != "") return s;
		float f = PlayerPrefs.GetFloat(key);
		return f != 0f ? f.ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString();
	}

	/// <summary>
	/// 'get Type.Member' reads a static member, 'get Object Component.Member' one on that object's
	/// component; a dotless first word picks the second form, and a missing object yields "null".
	/// </summary>
	static string Get(Queue<string> q)
	{
		string a = q.Dequeue();
		object owner = null;
		string path = a;
		if (!a.Contains('.'))
		{
			GameObject go = GameObject.Find(a);
			path = q.Dequeue();
			if (go == null) return "null";
			owner = go.GetComponent(GameType(path.Split('.')[0]));
		}
		// 'Player.PrefsFile' gives type Player, member PrefsFile.
		Type type = owner != null ? owner.GetType() : GameType(path.Substring(0, path.LastIndexOf('.')));
		string member = path.Substring(path.LastIndexOf('.') + 1);
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
		FieldInfo f = type.GetField(member, all);
		object v = f != null ? f.GetValue(owner) : type.GetProperty(member, all).GetValue(owner);
		return Format(v);
	}

	/// <summary>
	/// string precedes IEnumerable, else 'ab' would print 'a,b'; an int array {1, 2} prints '1,2',
	/// and 1.5f prints 1.5.
	/// </summary>
	static string Format(object v) => v switch
	{
		null => "null",
		string s => s,
		System.Collections.IEnumerable e => string.Join(",", e.Cast<object>().Select(Format)),
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => v.ToString()
	};

	/// <summary>
	/// Bare name, then UnityEngine.-prefixed ('Camera' finds UnityEngine.Camera), in three known
	/// assemblies, then bare in any loaded one; First throws if none matches.
	/// </summary>
	static Type GameType(string name) =>
		new[] { typeof(goTo2).Assembly, typeof(GameObject).Assembly, typeof(Program).Assembly }
			.Select(asm => asm.GetType(name) ?? asm.GetType("UnityEngine." + name)).FirstOrDefault(t => t != null)
		?? AppDomain.CurrentDomain.GetAssemblies().Select(asm => asm.GetType(name)).First(t => t != null);
}
