// Stand-in for the Unity engine (not the engine): Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } internal set { gameObjectValue = value; } }

		public Transform transform { get { return gameObjectValue == null ? null : gameObjectValue.transform; } }

		public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }

		public T[] GetComponents<T>() { return gameObjectValue.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return gameObjectValue.GetComponentInChildren<T>(); }
	}

	// Positions are plain offsets: world position = parent's world position + localPosition
	// (rotation and scale are kept, but do not move children).
	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local, scale = new Vector3(1, 1, 1);
		internal Vector3 eulerAngles;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		internal Transform() { }

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		// Setting keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = world;
				if (wasActive != gameObject.activeInHierarchy) gameObject.HierarchyActiveChanged(!wasActive);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// Direct children only, inactive ones included.
		public Transform Find(string name)
		{
			// A path such as "a/b" is matched as one whole name here, unlike Unity, whose Find
			// walks the path down through grandchildren.
			foreach (Transform t in children)
				if (t.gameObject.name == name) return t;
			return null;
		}

		public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }

		public void Rotate(Vector3 angles) { eulerAngles = eulerAngles + angles; }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		/// <summary>
		/// Setting only flips the flag, unlike Unity, which also sends OnEnable or OnDisable when
		/// the value changes.
		/// </summary>
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal EngineLoop.Messages messages;
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.Start(this, routine); }

		// Stops the coroutine that was started with this IEnumerator on this behaviour.
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.routine == routine) EngineLoop.Stop(c);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && coroutines.Contains(routine)) EngineLoop.Stop(routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
