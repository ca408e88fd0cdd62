// Stand-in for Unity's engine: Component, Behaviour and MonoBehaviour (coroutines, messages).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject == null ? null : _gameObject.transform; } }
		/// <summary>
		/// Setting a tag that is not defined is accepted here, since it passes to GameObject.tag,
		/// which takes any string; Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public override string name
		{
			get { return _gameObject == null ? base.name : _gameObject.name; }
			set { if (_gameObject == null) base.name = value; else _gameObject.name = value; }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return _gameObject.GetComponents<T>(); }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }

		// After Instantiate has copied the fields: lets a stand-in component unshare its own state.
		internal virtual void OnCloned(Component original) { }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		internal bool awoken, started, onEnableCalled;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (_gameObject == null || !awoken || _gameObject.isAsset || !_gameObject.activeInHierarchy) return;
				if (value && !onEnableCalled) { onEnableCalled = true; PlayerLoop.CallLife(this, "OnEnable"); }
				else if (!value && onEnableCalled) { onEnableCalled = false; PlayerLoop.CallLife(this, "OnDisable"); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = PlayerLoop.Invoke(this, methodName, value, value != null);
			IEnumerator e = r as IEnumerator;
			if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return PlayerLoop.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null); }
	}
}
