// Part of the stand-in for the Unity engine (not Unity's code): GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _comps = new List<Component>();
		internal bool _prefab;
		internal string _tag = "Untagged";
		readonly Transform _transform;

		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool prefab)
		{
			_name = name;
			_prefab = prefab;
			_transform = new Transform();
			Attach(_transform, false);
			if (!prefab) Engine.Objects.Add(this); else Engine.PrefabNames.Add(name);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public string tag { get => _tag; set => _tag = value ?? "Untagged"; }

		// This object and everything under it, depth first as Unity lists them.
		internal List<GameObject> Subtree(List<GameObject> into = null)
		{
			into ??= new List<GameObject>();
			into.Add(this);
			foreach (Transform t in _transform._children) t._go.Subtree(into);
			return into;
		}

		internal Component Attach(Component c, bool placeholder)
		{
			c._go = this;
			c._placeholder = placeholder;
			c._destroyed = _destroyed;
			_comps.Add(c);
			if (!_prefab) Engine.Components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (!Engine.CanCreate(type)) { Debug.LogError("AddComponent: cannot add " + type.Name); return null; }
			Component c = Attach(Engine.Create(type), false);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			// When the object has no component of the type, this stub attaches a new one marked as
			// a placeholder and returns it (a SpriteRenderer for Renderer, a BoxCollider for
			// Collider), unlike Unity, which returns null; it gives null only when
			// Engine.CanCreate refuses the type.
			foreach (Component c in _comps) if (type.IsInstanceOfType(c)) return c;
			Type make = type == typeof(Renderer) ? typeof(SpriteRenderer) : type == typeof(Collider) ? typeof(BoxCollider) : type;
			if (!Engine.CanCreate(make)) return null;
			Component p = Attach(Engine.Create(make), true);
			Engine.Added(p);
			return p;
		}

		public T[] GetComponents<T>() => _comps.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() => Subtree().SelectMany(g => g._comps.OfType<T>()).ToArray();

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

		public static GameObject Find(string name) => Engine.Find(name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that was never defined just gives an empty array here, unlike Unity, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.Objects.Where(g => !g._destroyed && !g._prefab && g._tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject _go;
		internal bool _placeholder, _awoken, _started;

		public GameObject gameObject => _go;
		public Transform transform => _go?.transform;
		public string tag { get => _go.tag; set => _go.tag = value; }

		public T GetComponent<T>() => _go.GetComponent<T>();
		public Component GetComponent(Type type) => _go.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => _go.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled { get => _enabled; set => Engine.SetEnabled(this, value); }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}
}
