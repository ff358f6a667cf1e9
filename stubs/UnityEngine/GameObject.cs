// Stand-in for the Unity engine (not the engine): GameObject with components, tag, activation and lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>
		/// A plain field that takes any string, unlike Unity, where tag is a property that throws
		/// when set to a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentValue)
					if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}

		// Activating runs Awake on components that have not had it; deactivating stops the
		// coroutines of every behaviour that leaves the active hierarchy.
		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy) HierarchyActiveChanged(!before);
		}

		internal void HierarchyActiveChanged(bool after)
		{
			var list = new List<MonoBehaviour>();
			CollectBehaviours(this, list);
			foreach (MonoBehaviour m in list)
			{
				if (after) EngineLoop.AwakeIfNeeded(m);
				else EngineLoop.StopAll(m);
			}
		}

		internal static void CollectBehaviours(GameObject g, List<MonoBehaviour> list)
		{
			foreach (Component c in g.components)
				if (c is MonoBehaviour m) list.Add(m);
			foreach (Transform child in g.transform.children)
				if (child.gameObject.activeSelfValue) CollectBehaviours(child.gameObject, list);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Unlike Unity, a RequireComponent attribute on the type is not acted on, so the
		/// components it names are not added alongside.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m)
			{
				EngineLoop.Register(m);
				if (activeInHierarchy) EngineLoop.AwakeIfNeeded(m);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		// Depth first, self included, only on active objects.
		public T GetComponentInChildren<T>()
		{
			if (activeInHierarchy)
			{
				T own = GetComponent<T>();
				if (own != null) return own;
			}
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		// Roots are searched before children, so a root wins over a child of the same name.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in EngineLoop.Objects(true))
				if (g.name == name && g.transform.parentValue == null) return g;
			foreach (GameObject g in EngineLoop.Objects(true))
				if (g.name == name) return g;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject g in EngineLoop.Objects(true))
				if (g.tag == tag) list.Add(g);
			return list.ToArray();
		}
	}
}
