// Part of the stand-in for the Unity engine (not Unity's code): Object, the base of scene objects and assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal string _name = "";
		internal bool _destroyed;

		public string name
		{
			get => this is Component c && (object)c._go != null ? c._go._name : _name;
			set { if (this is Component c && (object)c._go != null) c._go._name = value; else _name = value; }
		}

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		static bool IsNull(Object o) => (object)o == null || o._destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && _destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.DestroyLater(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Engine.Clone(original, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => Engine.FindAll(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type) => Engine.FindAll(type).ToArray();
	}

	public sealed class Sprite : Object
	{
		/// <summary>
		/// Unity has no public Sprite constructor (sprites come from Sprite.Create or assets); here
		/// a name alone makes one.
		/// </summary>
		public Sprite(string name) { _name = name; }
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// A fixed one second for every clip, unlike Unity, where length is the clip's read-only
		/// duration in seconds.
		/// </summary>
		public float length = 1f;
		public AudioClip(string name) { _name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { _name = name; }
	}
}
