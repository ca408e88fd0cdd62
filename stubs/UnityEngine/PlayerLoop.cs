// Stand-in for Unity's engine: the player loop (lifecycle, frames, coroutines, messages, destruction).
//
// Host calls (used by the example, the tests and runs; Unity itself has none of these):
//   PlayerLoop.Frame()            runs one frame of 1/60 s: Time.deltaTime = 1/60 * Time.timeScale,
//                                 Time.time advances by it; then Start for new behaviours, Update,
//                                 coroutines whose wait has passed, LateUpdate, pending Destroy.
//   PlayerLoop.Run(seconds)       runs frames for that many seconds of real time (60 a second).
//   PlayerLoop.Clear()            destroys every object, stops coroutines, resets Time (time 0,
//                                 timeScale 1), Screen (960x640), Input, the assets put with
//                                 Resources.Add, Application.loadedLevelName and quitRequested,
//                                 AndroidJavaObject.Calls and Errors.
//                                 PlayerPrefs stay (PlayerPrefs.DeleteAll clears them).
//   PlayerLoop.Errors             every error logged (Debug.LogError, exceptions thrown by
//                                 messages, Update, coroutines and so on), for tests to read.
//   PlayerLoop.NewPrefab(name)    a GameObject that is an asset, not in the scene: no lifecycle,
//                                 not found by Find; Instantiate makes live copies of it. Parent
//                                 children to it before adding their components.
//   Resources.Add(path, asset)    Resources.Load(path) gives that asset; a GameObject put there
//                                 becomes an asset (taken out of the scene).
//   Input.mousePosition = v; Input.PressMouse(b); Input.ReleaseMouse(b); Input.SetTouches(...);
//   Input.PressKey(k)             input for the next frame (see Input.cs).
//   Screen.width / Screen.height  settable (default 960x640).
//   AndroidJavaObject.Calls       every call made through the Java bridge.
//   PlayerPrefs file              "PlayerPrefs.txt" in the current directory, or the path in the
//                                 environment variable UNITY_PLAYERPREFS.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static readonly List<string> Errors = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		internal static int frameCount;
		const double FrameSeconds = 1.0 / 60.0;

		public static GameObject NewPrefab(string name)
		{
			GameObject g = new GameObject(name, true);
			g.isAsset = true;
			return g;
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time._deltaTime = (float)(FrameSeconds * Time._timeScale);
			time += Time._deltaTime;
			Input.BeginFrame();
			RunStarts();
			CallAll("Update");
			RunCoroutines();
			CallAll("LateUpdate");
			DestroyPending(false);
			Input.EndFrame();
		}

		public static void Clear()
		{
			// Game code run by OnDisable/OnDestroy may make new objects: a few rounds, then the rest go quietly.
			for (int round = 0; round < 3 && objects.Count > 0; round++)
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && g.transform.root.gameObject == g) DestroyNow(g);
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			time = 0; frameCount = 0;
			Time._timeScale = 1f; Time._deltaTime = (float)FrameSeconds;
			Screen.width = 960; Screen.height = 640;
			Input.Clear();
			Resources.Clear();
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			Application.quitRequested = false;
			AndroidJavaObject.Calls.Clear();
			Errors.Clear();
		}

		// ---- lifecycle

		static readonly Dictionary<(Type, string), MethodInfo> lifeCache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Life(Type type, string name)
		{
			MethodInfo m;
			if (lifeCache.TryGetValue((type, name), out m)) return m;
			int pc = name == "OnLevelWasLoaded" ? 1 : 0;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == pc && !mi.ContainsGenericParameters) { m = mi; break; }
			lifeCache[(type, name)] = m;
			return m;
		}

		internal static void CallLife(Behaviour b, string name, params object[] args)
		{
			MethodInfo m = b is MonoBehaviour ? Life(b.GetType(), name) : null;
			if (m == null) return;
			object r = Call(b, m, args.Length == 0 ? null : args);
			if (r is IEnumerator && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, (IEnumerator)r, name);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return null;
		}

		internal static void LogException(Exception e) { Debug.LogException(e); }

		internal static void Subtree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform c in g.transform.children) Subtree(c.gameObject, list);
		}

		// Awake and OnEnable for the behaviours of the given objects that are active (only one when given).
		internal static void Activate(List<GameObject> gos, Component only = null)
		{
			foreach (GameObject g in gos)
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || (only != null && c != only) || b.destroyed || g.isAsset || !g.activeInHierarchy) continue;
					if (!b.awoken) { b.awoken = true; CallLife(b, "Awake"); }
					if (b._enabled && !b.onEnableCalled && !b.destroyed && g.activeInHierarchy) { b.onEnableCalled = true; CallLife(b, "OnEnable"); }
				}
		}

		static void Deactivate(List<GameObject> gos)
		{
			foreach (GameObject g in gos)
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null) continue;
					if (b.onEnableCalled) { b.onEnableCalled = false; CallLife(b, "OnDisable"); }
					if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, null);
				}
		}

		// Applies a change that may turn objects of this subtree active or inactive, then runs the lifecycle.
		internal static void ChangeActive(GameObject root, Action change)
		{
			List<GameObject> all = new List<GameObject>();
			Subtree(root, all);
			bool[] before = new bool[all.Count];
			for (int i = 0; i < all.Count; i++) before[i] = all[i].activeInHierarchy;
			change();
			if (root.isAsset) return;
			List<GameObject> on = new List<GameObject>(), off = new List<GameObject>();
			for (int i = 0; i < all.Count; i++)
			{
				bool now = all[i].activeInHierarchy;
				if (now && !before[i]) on.Add(all[i]);
				else if (!now && before[i]) off.Add(all[i]);
			}
			Deactivate(off);
			Activate(on);
		}

		internal static void MakeAsset(GameObject g)
		{
			List<GameObject> all = new List<GameObject>();
			Subtree(g, all);
			foreach (GameObject o in all) { o.isAsset = true; objects.Remove(o); }
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (GameObject g in objects.ToArray())
				{
					if (g.destroyed || !g.activeInHierarchy) continue;
					foreach (Component c in g.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b == null || b.started || !b.awoken || !b._enabled || b.destroyed || !g.activeInHierarchy) continue;
						b.started = true;
						any = true;
						CallLife(b, "Start");
					}
				}
			}
		}

		static void CallAll(string name)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || !b.started || !b._enabled || b.destroyed || !g.activeInHierarchy) continue;
					MethodInfo m = Life(b.GetType(), name);
					if (m != null) Call(b, m, null);
				}
			}
		}

		// ---- destruction

		internal static void DestroyPending(bool all)
		{
			for (int i = 0; i < pendingDestroy.Count; i++)
			{
				var p = pendingDestroy[i];
				if (all || p.Value <= time + 1e-6)
				{
					pendingDestroy.RemoveAt(i--);
					if (!p.Key.destroyed) DestroyNow(p.Key);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed || obj.dying) return;
			obj.dying = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c == null) { obj.destroyed = true; return; }
				if (c is Transform) { c.dying = false; Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
				Behaviour b = c as Behaviour;
				if (b != null)
				{
					if (b.onEnableCalled) { b.onEnableCalled = false; CallLife(b, "OnDisable"); }
					if (b.awoken) CallLife(b, "OnDestroy");
					if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, null);
				}
				c.destroyed = true;
				if (c.gameObject != null) c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> all = new List<GameObject>();
			Subtree(go, all);
			foreach (GameObject g in all) { g.dying = true; foreach (Component c in g.components) c.dying = true; }
			Deactivate(all);
			foreach (GameObject g in all)
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.awoken && !b.destroyed) CallLife(b, "OnDestroy");
					if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, null);
				}
			Transform p = go.transform.parent;
			if (p != null) p.children.Remove(go.transform);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.gameObject != null && !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.methodName = methodName;
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName)) co.done = true;
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null; co.resumeTime = double.NegativeInfinity; co.resumeFrame = 0;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; return; }
				if (co.done) return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				Coroutine other = y as Coroutine;
				if (other != null) { if (other.done) continue; co.waitFor = other; return; }
				WaitForSeconds w = y as WaitForSeconds;
				co.resumeFrame = frameCount + 1;
				if (w != null) co.resumeTime = time + w.seconds;
				return;
			}
		}

		static bool OwnerAlive(Coroutine co)
		{
			MonoBehaviour o = co.owner;
			if (o.gameObject == null) return !o.destroyed;
			return !o.destroyed && o.gameObject.activeInHierarchy;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!OwnerAlive(co)) { co.done = true; continue; }
				if (co.waitFor != null) { if (!co.waitFor.done) continue; }
				else if (frameCount < co.resumeFrame || time < co.resumeTime - 1e-6) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- messages

		static readonly Dictionary<(Type, string), MethodInfo> msgCache = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Receiver(Type type, string name)
		{
			MethodInfo m;
			if (msgCache.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters) { m = mi; break; }
			msgCache[(type, name)] = m;
			return m;
		}

		static object[] Args(MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			Type pt = ps[0].ParameterType;
			if (!hasValue || value == null) return new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
			if (!pt.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
				value = Convert.ChangeType(value, pt);
			return new object[] { value };
		}

		// Calls a method by name on one object (StartCoroutine(string)); the result is returned.
		internal static object Invoke(object target, string name, object value, bool hasValue)
		{
			MethodInfo m = Receiver(target.GetType(), name);
			if (m == null) return null;
			try { return Call(target, m, Args(m, value, hasValue)); }
			catch (Exception e) { LogException(e); return null; }
		}

		// SendMessage: every component of an active object; IEnumerator results run as coroutines.
		internal static bool Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
				{
					if (c.destroyed || !(c is MonoBehaviour)) continue;
					MethodInfo m = Receiver(c.GetType(), name);
					if (m == null) continue;
					found = true;
					object r;
					try { r = Call(c, m, Args(m, value, hasValue)); }
					catch (Exception e) { LogException(e); continue; }
					if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r, name);
				}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return found;
		}

		// ---- types by name (AddComponent("Name"))

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		internal static Type FindType(string name)
		{
			Type found;
			if (typeCache.TryGetValue(name, out found) && found != null) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
				if (found != null) break;
			}
			typeCache[name] = found;
			return found;
		}
	}
}
