// Stand-in for Unity's engine: Transform (world position = parent's world + local, rotation,
// scale, parent, children, Find/FindChild, Translate, Rotate).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, position adds localPosition to the parent's position without applying the
	/// parent's rotation or scale, so a child of a turned or scaled parent sits elsewhere than in
	/// Unity; rotation composes as Unity's does.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (value == _parent) return;
				Vector3 p = position;
				Quaternion r = rotation;
				PlayerLoop.ChangeActive(gameObject, () =>
				{
					if (_parent != null) _parent.children.Remove(this);
					_parent = value;
					if (value != null) value.children.Add(this);
				});
				position = p;
				rotation = r;
				if (value != null && value.gameObject.isAsset) PlayerLoop.MakeAsset(gameObject);
			}
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.gameObject.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		// Both in the object's own space, as Unity's default.
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
