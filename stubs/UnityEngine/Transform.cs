// Part of the stand-in for the Unity engine (not Unity's code): Transform, the parent/child tree and its TRS math.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		internal readonly HashSet<string> _destroyedChildren = new HashSet<string>();
		internal Vector3 _lp, _ls = Vector3.one;
		internal Quaternion _lr = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get => _lp; set => _lp = value; }
		public Quaternion localRotation { get => _lr; set => _lr = Quaternion.Normalized(value); }
		public Vector3 localScale { get => _ls; set => _ls = value; }
		public Vector3 localEulerAngles { get => _lr.eulerAngles; set => _lr = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => _parent == null ? _lp : _parent.TransformPoint(_lp);
			set => _lp = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => _parent == null ? _lr : _parent.rotation * _lr;
			set => _lr = _parent == null ? Quaternion.Normalized(value) : Quaternion.Normalized(Quaternion.Inverse(_parent.rotation) * Quaternion.Normalized(value));
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent == null ? _ls : Vector3.Scale(_parent.lossyScale, _ls);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = _lp + _lr * Vector3.Scale(_ls, p);
			return _parent == null ? w : _parent.TransformPoint(w);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(_lr) * (p - _lp), _ls);
		}

		static float Div(float a, float b) => b == 0f ? 0f : a / b;
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));

		public Transform parent { get => _parent; set => SetParent(value, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == null) p = null;
			for (Transform t = p; t != null; t = t._parent) if (ReferenceEquals(t, this)) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			_parent?._children.RemoveAll(c => ReferenceEquals(c, this));
			_parent = p;
			p?._children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				_ls = p == null ? ws : Div(ws, p.lossyScale);
			}
			if (p != null && p._go._prefab && !_go._prefab) Engine.MakePrefab(_go);
		}

		// Lenient like the scene: a missing child is made, unless a child of that name was destroyed.
		public Transform Find(string path)
		{
			// Unity's Transform.Find returns null for a missing child rather than creating one.
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = t._children.FirstOrDefault(c => !c._destroyed && c._go._name == part);
				if (next == null)
				{
					if (t._destroyedChildren.Contains(part)) return null;
					next = new GameObject(part, t._go._prefab).transform;
					next._parent = t;
					t._children.Add(next);
				}
				t = next;
			}
			return t;
		}

		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo) => Turn(Quaternion.Euler(eulers), relativeTo);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
		public void Rotate(Vector3 axis, float angle, Space relativeTo) => Turn(Quaternion.AngleAxis(angle, axis), relativeTo);
		void Turn(Quaternion q, Space s)
		{
			if (s == Space.Self) localRotation = _lr * q;
			else rotation = q * rotation;
		}

		public void Translate(Vector3 t) => Translate(t, Space.Self);
		public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.Self ? rotation * t : t;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
	}
}
