// Part of the stand-in for the Unity engine (not Unity's code): the scene registry, lifecycle calls, invokes,
// destruction, cloning and lookups behind Object/GameObject and the Player host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	static class Engine
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Component> Components = new List<Component>();
		internal static readonly HashSet<string> DestroyedNames = new HashSet<string>();
		// names held by prefabs: such an object is not in the scene until it is instantiated
		internal static readonly HashSet<string> PrefabNames = new HashSet<string>();
		internal static bool Building, ReloadRequested;
		internal static Action Builder;

		class Invocation { public MonoBehaviour Target; public string Method; public double Due; public long Seq; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> pendingDestroy = new List<(Object, double)>();
		static long seq;

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// ---- scene ----

		internal static bool InScene(Component c) => !c._destroyed && !c._go._destroyed && !c._go._prefab;

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			for (int i = 0; i < Components.Count; i++)
				if (Components[i] is T t && InScene(t)) yield return t;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)))
				foreach (GameObject g in Objects.ToArray()) if (!g._destroyed && !g._prefab) yield return g;
			foreach (Component c in Components.ToArray())
				if (type.IsInstanceOfType(c) && InScene(c)) yield return c;
		}

		internal static GameObject Find(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool rooted = path.StartsWith("/");
			string[] parts = path.Split('/').Where(p => p.Length > 0).ToArray();
			if (parts.Length == 0) return null;
			foreach (GameObject g in Objects)
				if (!g._destroyed && !g._prefab && g._name == parts[parts.Length - 1] && PathMatches(g.transform, parts, rooted)) return g;
			GameObject first = Objects.FirstOrDefault(g => !g._destroyed && !g._prefab && g._name == parts[0] && (!rooted || g.transform._parent == null));
			if (first == null)
			{
				if (DestroyedNames.Contains(parts[0]) || PrefabNames.Contains(parts[0])) return null;
				// In this stub, when no object has the first path name and that name was never
				// destroyed or held by a prefab, an empty GameObject of that name is created and
				// the search goes on under it. Unity's GameObject.Find returns null instead.
				first = new GameObject(parts[0]);
			}
			if (parts.Length == 1) return first;
			Transform t = first.transform.Find(string.Join("/", parts.Skip(1)));
			return t != null ? t._go : null;
		}

		static bool PathMatches(Transform t, string[] parts, bool rooted)
		{
			for (int i = parts.Length - 1; i >= 0; i--, t = t._parent)
				if (t == null || t._go._name != parts[i]) return false;
			return !rooted || t == null;
		}

		internal static void MakePrefab(GameObject root)
		{
			foreach (GameObject g in root.Subtree()) { g._prefab = true; PrefabNames.Add(g._name); }
		}

		// ---- components and lifecycle ----

		internal static bool CanCreate(Type t) =>
			typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Component) && t != typeof(Behaviour)
			&& t != typeof(MonoBehaviour) && t != typeof(Transform) && t.GetConstructor(AnyInstance & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null;

		internal static Component Create(Type t) => (Component)Activator.CreateInstance(t, true);

		// A component joined an object: it is woken now unless it is a placeholder, on a prefab or a scene is being built.
		internal static void Added(Component c)
		{
			if (c._go._prefab || c._placeholder || Building || c._destroyed) return;
			Awake(c);
		}

		internal static void Awake(Component c)
		{
			c._awoken = true;
			if (!(c is MonoBehaviour mb)) return;
			Call(mb, "Awake");
			if (mb._enabled && !mb._destroyed) Call(mb, "OnEnable");
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b._enabled == value) return;
			b._enabled = value;
			if (b is MonoBehaviour mb && mb._awoken && !mb._placeholder && InScene(mb))
				Call(mb, value ? "OnEnable" : "OnDisable");
		}

		static bool Runs(MonoBehaviour mb) =>
			!mb._placeholder && mb._awoken && mb._enabled && InScene(mb);

		// After a scene was built: Awake (then OnEnable) for every component in the order it was added.
		internal static void WakeScene()
		{
			foreach (Component c in Components.ToArray())
				if (!c._awoken && !c._placeholder && InScene(c)) Awake(c);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, AnyInstance, null, Type.EmptyTypes, null);
			return methods[(type, name)] = m;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m != null) Run(m, mb, null);
		}

		internal static void Run(MethodInfo m, object target, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) when (e.InnerException != null) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			if (!e.Data.Contains("UnityEngine.logged"))
			{
				e.Data["UnityEngine.logged"] = true;
				Debug.LogException(e);
			}
			// With Player.Strict set, this stub rethrows the exception after logging it, whereas
			// Unity logs exceptions from script callbacks and carries on.
			if (Player.Strict) ExceptionDispatchInfo.Capture(e).Throw();
		}

		// Every MonoBehaviour of the object whose method of that name takes the value (or nothing) gets the call.
		internal static void Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go._comps.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo best = null;
				object[] args = null;
				int bestScore = 0;
				for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(AnyInstance | BindingFlags.Static).Where(m => m.Name == name))
					{
						ParameterInfo[] ps = m.GetParameters();
						object a = null;
						int score = ps.Length == 0 ? (value == null ? 3 : 1)
							: ps.Length == 1 && Convert(value, ps[0].ParameterType, out a) ? (value == null ? 2 : 3) : 0;
						if (score <= bestScore) continue;
						bestScore = score;
						best = m;
						args = ps.Length == 0 ? null : new[] { a };
					}
				if (best == null) continue;
				received = true;
				Run(best, mb, args);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static bool Convert(object value, Type to, out object result)
		{
			result = value;
			if (value == null) return !to.IsValueType;
			if (to.IsInstanceOfType(value)) return true;
			try
			{
				if (value is IConvertible && (to.IsPrimitive || to == typeof(string))) { result = System.Convert.ChangeType(value, to); return true; }
			}
			catch (Exception) { }
			return false;
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time) =>
			invokes.Add(new Invocation { Target = mb, Method = method, Due = Time._time + time, Seq = seq++ });

		internal static void CancelInvoke(MonoBehaviour mb, string method) =>
			invokes.RemoveAll(i => ReferenceEquals(i.Target, mb) && (method == null || i.Method == method));

		static void RunInvokes()
		{
			Invocation[] due = invokes.Where(i => i.Due <= Time._time + 1e-6).OrderBy(i => i.Due).ThenBy(i => i.Seq).ToArray();
			foreach (Invocation i in due)
			{
				if (!invokes.Remove(i) || i.Target._destroyed) continue;
				MethodInfo m = Method(i.Target.GetType(), i.Method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Method + " couldn't be called.");
				else Run(m, i.Target, null);
			}
		}

		// ---- destruction ----

		internal static void DestroyLater(Object obj, float t)
		{
			if (!pendingDestroy.Any(p => ReferenceEquals(p.obj, obj) && p.due <= Time._time + t))
				pendingDestroy.Add((obj, Time._time + t));
		}

		static void RunDestroys()
		{
			for (int round = 0; round < 100; round++)
			{
				var due = pendingDestroy.Where(p => p.due <= Time._time + 1e-6).ToList();
				if (due.Count == 0) return;
				pendingDestroy.RemoveAll(p => p.due <= Time._time + 1e-6);
				foreach (var p in due) if (!p.obj._destroyed) DestroyNow(p.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj._destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> sub = go.Subtree();
				foreach (GameObject g in sub)
					foreach (MonoBehaviour mb in g._comps.OfType<MonoBehaviour>().ToArray()) Ending(mb);
				foreach (GameObject g in sub)
				{
					g._destroyed = true;
					DestroyedNames.Add(g._name);
					foreach (Component c in g._comps) c._destroyed = true;
				}
				Transform parent = go.transform._parent;
				if ((object)parent != null)
				{
					parent._children.RemoveAll(t => ReferenceEquals(t, go.transform));
					parent._destroyedChildren.Add(go._name);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
				if (c is MonoBehaviour mb) Ending(mb);
				c._destroyed = true;
				c._go._comps.RemoveAll(x => ReferenceEquals(x, c));
			}
			else obj._destroyed = true;
			invokes.RemoveAll(i => i.Target._destroyed);
		}

		static void Ending(MonoBehaviour mb)
		{
			if (!mb._awoken || mb._placeholder || mb._destroyed) return;
			if (mb._enabled) Call(mb, "OnDisable");
			Call(mb, "OnDestroy");
		}

		// ---- cloning (Instantiate) ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?._go;
			if (src == null)
			{
				Object copy = original.ShallowCopy();
				copy._name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component src, Component dst)>();
			GameObject root = CloneTree(src, null, map, pairs);
			root._name = src._name + "(Clone)";
			Transform st = src.transform, rt = root.transform;
			rt._lp = position ?? st.position;
			rt._lr = Quaternion.Normalized(rotation ?? st.rotation);
			rt._ls = st._ls;
			foreach (var (s, d) in pairs) CopyFields(s, d, map);
			foreach (var (s, d) in pairs) Added(d);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var dst = new GameObject(src._name, false) { _tag = src._tag };
			Transform st = src.transform, dt = dst.transform;
			map[src] = dst;
			map[st] = dt;
			dt._lp = st._lp; dt._lr = st._lr; dt._ls = st._ls;
			if (parent != null) { dt._parent = parent; parent._children.Add(dt); }
			foreach (Component c in src._comps)
			{
				if (c is Transform) continue;
				Component d = dst.Attach(Create(c.GetType()), false);
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (Transform child in st._children.ToArray()) CloneTree(child._go, dt, map, pairs);
			return dst;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			// In this stub, every instance field is copied, private and unserialized ones
			// included, with references into the cloned tree remapped. Unity's Instantiate copies
			// only serialized fields.
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					object v = Remap(f.GetValue(src), map);
					// A renderer's own material instance is its own in the clone too.
					f.SetValue(dst, dst is Renderer && v is Material m ? new Material(m.name) { color = m.color } : v);
				}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			return v;
		}

		// ---- frames and scenes ----

		internal static void Frame()
		{
			Time.Advance();
			Input.NextFrame(Time.frameCount);
			MonoBehaviour[] all = Components.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour mb in all)
				if (!mb._started && Runs(mb)) { mb._started = true; Call(mb, "Start"); }
			if (Time.timeScale > 0f)
			{
				// In this stub, FixedUpdate runs exactly once per frame, and only while timeScale
				// is above zero. Unity runs it on its fixed timestep, which can mean zero or
				// several calls per frame.
				foreach (MonoBehaviour mb in all) if (mb._started && Runs(mb)) Call(mb, "FixedUpdate");
				foreach (Rigidbody rb in Live<Rigidbody>().ToArray()) rb.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour mb in all) if (mb._started && Runs(mb)) Call(mb, "Update");
			RunInvokes();
			foreach (MonoBehaviour mb in all) if (mb._started && Runs(mb)) Call(mb, "LateUpdate");
			RunDestroys();
			if (ReloadRequested) LoadScene();
			Objects.RemoveAll(g => g._destroyed || g._prefab);
			Components.RemoveAll(c => !InScene(c));
		}

		internal static void LoadScene()
		{
			ReloadRequested = false;
			foreach (GameObject g in Objects.ToArray())
				if (!g._destroyed && !g._prefab && g.transform._parent == null) DestroyNow(g);
			Objects.Clear();
			Components.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			DestroyedNames.Clear();
			PrefabNames.Clear();
			if (Builder == null) return;
			Building = true;
			try { Builder(); }
			finally { Building = false; }
			WakeScene();
		}
	}
}
