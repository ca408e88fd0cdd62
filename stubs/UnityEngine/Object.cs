// Stand-in for Unity's engine: UnityEngine.Object (name, Instantiate, Destroy, DontDestroyOnLoad,
// and Unity's "a destroyed object equals null").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed, dying;

		public virtual string name { get { return _name; } set { _name = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return this == (o as Object) && (o == null || o is Object); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, true, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			PlayerLoop.pendingDestroy.Add(new KeyValuePair<Object, double>(obj, PlayerLoop.time + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

	}

	// Deep copy of a GameObject tree for Instantiate.
	static class Cloner
	{
		public static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if (srcRoot == null && original is Component) srcRoot = ((Component)original).gameObject;
			if (srcRoot == null)
			{
				// Any Object that is neither a GameObject nor a Component is copied field by field
				// here, sharing every reference it holds; Unity clones its serialized data
				// instead.
				Object o = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			var copies = new List<GameObject>();
			GameObject root = CopyTree(srcRoot, null, map, pairs, copies);
			root.name = srcRoot.name + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			foreach (var p in pairs) p.Value.OnCloned(p.Key);
			root.transform.localPosition = place ? position : srcRoot.transform.position;
			root.transform.localRotation = place ? rotation : srcRoot.transform.rotation;
			foreach (GameObject g in copies) PlayerLoop.objects.Add(g);
			PlayerLoop.Activate(copies);
			if (original is GameObject) return root;
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> copies)
		{
			GameObject g = new GameObject(src.name, true);
			copies.Add(g);
			map[src] = g;
			map[src.transform] = g.transform;
			g.tag = src.tag; g.layer = src.layer; g.activeSelf = src.activeSelf;
			Transform t = g.transform, st = src.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (parent != null) { t._parent = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = Create(c.GetType());
				n._gameObject = g;
				if (c is Behaviour) ((Behaviour)n)._enabled = ((Behaviour)c)._enabled;
				g.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in st.children) CopyTree(ch.gameObject, t, map, pairs, copies);
			return g;
		}

		internal static Component Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return (Component)Activator.CreateInstance(type, true);
			return (Component)RuntimeHelpers.GetUninitializedObject(type);
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			// Every instance field of the component's own classes is copied, private and
			// unserialized ones included; Unity copies only serialized fields and leaves the
			// others at the values a new instance starts with.
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add(f);
			fieldCache[type] = list;
			return list;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
				f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object)
			{
				object m;
				return map.TryGetValue(v, out m) ? m : v;
			}
			Array a = v as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v, n = (IList)Activator.CreateInstance(vt);
				foreach (object o in src) n.Add(Remap(o, map));
				return n;
			}
			// Other references, such as a Dictionary or a plain class instance, end up shared by
			// the original and the clone here, whereas in Unity the clone gets its own serialized
			// copy or the value a new instance starts with.
			return v;
		}
	}
}
