// Stand-in for the Unity engine (not the engine): Object with Unity's "destroyed equals null" rule, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		// Set when a deferred Destroy has been carried out at the end of a frame.
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? (c.gameObject != null ? c.gameObject.name : objectName) : objectName; }
			set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && IsNull(this)); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		// Deferred: carried out at the end of the current frame.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) EngineLoop.QueueDestroy(obj);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = RootOf(original);
			GameObject clone = Clone(src);
			clone.transform.localPosition = src.transform.position;
			return Finish(original, src, clone);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = RootOf(original);
			GameObject clone = Clone(src);
			clone.transform.localPosition = position;
			return Finish(original, src, clone);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			GameObject src = RootOf(original);
			GameObject clone = Clone(src);
			if (worldPositionStays) clone.transform.localPosition = src.transform.position;
			clone.transform.parent = parent;
			if (!worldPositionStays) clone.transform.localPosition = src.transform.localPosition;
			return Finish(original, src, clone);
		}

		static GameObject RootOf(Object original)
		{
			if (original is GameObject g) return g;
			if (original is Component c && c.gameObject != null) return c.gameObject;
			throw new ArgumentException("Instantiate needs a GameObject or a Component on one");
		}

		// The clone is built inactive, then takes the template's own active flag: Awake runs on the
		// clone's components if it is active in the hierarchy (a template kept under an inactive
		// holder gets none).
		static T Finish<T>(T original, GameObject src, GameObject clone) where T : Object
		{
			clone.SetActive(src.activeSelf);
			if (original is GameObject) return clone as T;
			return clone.GetComponent(original.GetType()) as T;
		}

		// Copies the hierarchy inactive, then copies field values, with references into the
		// template's own hierarchy remapped to the clone's.
		static GameObject Clone(GameObject src)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name);
			g.activeSelfValue = parent == null ? false : src.activeSelf;
			g.tag = src.tag;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.parentValue = parent;
			if (parent != null) parent.children.Add(g.transform);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.eulerAngles = src.transform.eulerAngles;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = g;
				if (copy is Behaviour b) b.enabledValue = ((Behaviour)c).enabledValue;
				g.components.Add(copy);
				if (copy is MonoBehaviour m) EngineLoop.Register(m);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly)
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		// Unity objects of the template's hierarchy become the clone's; arrays, lists and
		// dictionaries are copied; anything else is shared.
		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				if (a.Rank == 1)
					for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (v is ArrayList al)
			{
				var n = new ArrayList();
				foreach (object e in al) n.Add(CopyValue(e, map));
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				var n = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in (IDictionary)v) n[e.Key] = CopyValue(e.Value, map);
				return n;
			}
			return v;
		}
	}
}
