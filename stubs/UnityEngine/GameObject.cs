// Stand-in for Unity's engine: GameObject (name, tag, layer, active state, components, transform,
// Find, FindGameObjectsWithTag, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isAsset;
		Transform _transform;

		/// <summary>
		/// Any string is kept as the tag in this stub; in Unity, setting a tag that is not defined
		/// in the project throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { PlayerLoop.objects.Add(this); }
		internal GameObject(string name, bool bare)
		{
			this.name = name;
			activeSelf = true;
			_transform = new Transform();
			_transform._gameObject = this;
			components.Add(_transform);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return _transform; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			PlayerLoop.ChangeActive(this, () => activeSelf = value);
		}

		public void SetActiveRecursively(bool state)
		{
			PlayerLoop.ChangeActive(this, () => SetSelfRecursively(this, state));
		}
		static void SetSelfRecursively(GameObject g, bool state)
		{
			g.activeSelf = state;
			foreach (Transform c in g.transform.children) SetSelfRecursively(c.gameObject, state);
		}

		// Components
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed)
					for (Type t = c.GetType(); t != null; t = t.BaseType)
						if (t.Name == type) return c;
			return null;
		}
		public Component[] GetComponents(Type type)
		{
			List<Component> l = new List<Component>();
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
			return l.ToArray();
		}
		public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }
		public Component AddComponent(Type type)
		{
			Component c = Cloner.Create(type);
			c._gameObject = this;
			components.Add(c);
			if (!isAsset && activeInHierarchy) PlayerLoop.Activate(new List<GameObject> { this }, c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = PlayerLoop.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: class '" + className + "' not found"); return null; }
			return AddComponent(t);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// Messages
		public void SendMessage(string methodName) { PlayerLoop.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { PlayerLoop.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { PlayerLoop.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { PlayerLoop.Send(this, methodName, value, true, options); }

		// Finding
		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity's Find also takes a path such as
			// "Parent/Child".
			foreach (GameObject g in PlayerLoop.objects)
				if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in PlayerLoop.objects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}
	}
}
