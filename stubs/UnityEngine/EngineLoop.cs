// Stand-in for the Unity engine (not the engine): the frame loop a host drives, with simulated time,
// coroutines, deferred Destroy and scene reload. The members of EngineLoop exist only in the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct GUIRecord
	{
		public Rect rect;
		public string text;
		public string kind;

		public GUIRecord(Rect rect, string text, string kind) { this.rect = rect; this.text = text; this.kind = kind; }
	}

	public static class EngineLoop
	{
		public static float FrameSeconds = 1f / 60f;
		// Called at the end of a frame in which SceneManager.LoadScene was asked for, after every object is destroyed.
		public static Action SceneBuilder;
		// What OnGUI drew during the last completed frame.
		public static List<GUIRecord> Drawn = new List<GUIRecord>();
		// Exceptions thrown by the game's Awake/Start/Update/OnGUI and coroutines: like Unity, the
		// stand-in logs them and goes on with the frame; tests read them here.
		public static readonly List<Exception> Errors = new List<Exception>();
		// Set by Application.Quit; the host decides what to do.
		public static bool QuitRequested;

		internal static int frame;
		internal static double time;
		internal static bool loadPending;
		internal static List<GUIRecord> drawing = new List<GUIRecord>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> awake = new List<MonoBehaviour>(); // awoken, not yet started
		static readonly List<Coroutine> running = new List<Coroutine>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<Type, Messages> messages = new Dictionary<Type, Messages>();
		static readonly List<Collider2D> colliders = new List<Collider2D>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// The engine messages a behaviour type declares, found once per type.
		internal sealed class Messages
		{
			internal readonly MethodInfo awake, start, update, onGUI, onTriggerEnter2D;

			internal Messages(Type type)
			{
				awake = Find(type, "Awake");
				start = Find(type, "Start");
				update = Find(type, "Update");
				onGUI = Find(type, "OnGUI");
				onTriggerEnter2D = Find(type, "OnTriggerEnter2D", typeof(Collider2D));
			}

			static MethodInfo Find(Type type, string name, params Type[] parameters)
			{
				MethodInfo method = null;
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
				return method;
			}
		}

		// One frame: Start, Update, coroutines, trigger contacts, OnGUI, deferred Destroy, then a
		// pending scene load.
		// Code a host runs between two calls belongs to the coming frame, as an input event's
		// handler would: a coroutine it starts resumes from the frame after that one.
		public static void Frame()
		{
			MonoBehaviour[] toStart = awake.ToArray();
			awake.Clear();
			foreach (MonoBehaviour m in toStart)
				if (m.destroyed) continue;
				else if (Live(m))
				{
					m.started = true;
					Send(m, m.messages.start);
				}
				else awake.Add(m);
			// Behaviours are only removed at the end of a frame, so a count taken now is a snapshot.
			for (int i = 0, n = behaviours.Count; i < n; i++)
			{
				MonoBehaviour m = behaviours[i];
				if (m.messages.update != null && m.started && Live(m)) Send(m, m.messages.update);
			}
			foreach (Coroutine c in running.ToArray())
				if (!c.done && c.waitingOn == null && frame >= c.readyFrame && time + 1e-6 >= c.readyTime) Step(c);
			Contacts();
			drawing = new List<GUIRecord>();
			for (int i = 0, n = behaviours.Count; i < n; i++)
			{
				MonoBehaviour m = behaviours[i];
				if (m.messages.onGUI != null && m.started && Live(m))
				{
					GUI.ResetState();
					Send(m, m.messages.onGUI);
				}
			}
			Drawn = drawing;
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			if (loadPending)
			{
				loadPending = false;
				DestroyAll();
				if (SceneBuilder != null) SceneBuilder();
			}
			time += FrameSeconds;
			frame++;
		}

		public static void Run(float seconds)
		{
			double end = time + seconds - 1e-6;
			while (time < end) Frame();
		}

		public static void Reset()
		{
			DestroyAll();
			loadPending = false;
			QuitRequested = false;
			time = 0;
			frame = 0;
			Drawn = new List<GUIRecord>();
			drawing = new List<GUIRecord>();
			Errors.Clear();
			GUI.ResetState();
		}

		// The strings drawn by GUI.Box and GUI.Label in the last frame, top to bottom, left to right.
		public static string ScreenText()
		{
			return string.Join("\n", Drawn.Where(r => r.kind != "Texture" && !string.IsNullOrEmpty(r.text))
				.OrderBy(r => r.rect.y).ThenBy(r => r.rect.x).Select(r => r.text));
		}

		static bool Live(MonoBehaviour m)
		{
			return !m.destroyed && m.enabledValue && m.gameObjectValue != null && m.gameObjectValue.activeInHierarchy;
		}

		internal static void Register(GameObject g) { objects.Add(g); }

		internal static void Register(MonoBehaviour m)
		{
			if (!messages.TryGetValue(m.GetType(), out Messages found))
			{
				found = new Messages(m.GetType());
				messages[m.GetType()] = found;
			}
			m.messages = found;
			behaviours.Add(m);
		}

		internal static IEnumerable<GameObject> Objects(bool activeOnly)
		{
			return objects.Where(g => !g.destroyed && (!activeOnly || g.activeInHierarchy)).ToArray();
		}

		internal static void AwakeIfNeeded(MonoBehaviour m)
		{
			if (m.awoken || m.destroyed) return;
			m.awoken = true;
			awake.Add(m);
			Send(m, m.messages.awake);
		}

		internal static void Register(Collider2D c) { colliders.Add(c); }

		// Sends OnTriggerEnter2D to the behaviours of both objects on the frame two enabled colliders
		// on active objects start to overlap (boxes that only share an edge do not).
		static void Contacts()
		{
			var live = colliders.Where(c => !c.destroyed && c.enabledValue && c.gameObjectValue != null && c.gameObjectValue.activeInHierarchy).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					Collider2D a = live[i], b = live[j];
					if (a.gameObjectValue == b.gameObjectValue || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Trigger(a.gameObjectValue, b);
					Trigger(b.gameObjectValue, a);
				}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float dx = Math.Abs(pa.x + a.offset.x - pb.x - b.offset.x), dy = Math.Abs(pa.y + a.offset.y - pb.y - b.offset.y);
			return dx < (a.size.x + b.size.x) / 2 - 1e-3f && dy < (a.size.y + b.size.y) / 2 - 1e-3f;
		}

		static void Trigger(GameObject g, Collider2D other)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) Send(m, m.messages.onTriggerEnter2D, other);
		}

		static void Send(MonoBehaviour m, MethodInfo method, params object[] args)
		{
			if (method == null) return;
			try { method.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// Runs the routine at once up to its first yield, as Unity does.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.destroyed || owner.gameObjectValue == null || !owner.gameObjectValue.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object is inactive or destroyed");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			owner.coroutines.Add(c);
			running.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (c.done) return;
			if (!more)
			{
				Finish(c);
				return;
			}
			object y = c.routine.Current;
			c.readyFrame = frame + 1;
			c.readyTime = 0;
			if (y is WaitForSeconds w) c.readyTime = time + w.seconds;
			else if (y is Coroutine sub) c.waitingOn = sub.done ? null : sub;
			else if (y is IEnumerator nested)
			{
				Coroutine child = Start(c.owner, nested);
				if (child != null && !child.done) c.waitingOn = child;
			}
		}

		static void Finish(Coroutine c)
		{
			Stop(c);
			foreach (Coroutine parent in running.ToArray())
				if (parent.waitingOn == c)
				{
					parent.waitingOn = null;
					Step(parent);
				}
		}

		internal static void Stop(Coroutine c)
		{
			c.done = true;
			running.Remove(c);
			c.owner.coroutines.Remove(c);
		}

		internal static void StopAll(MonoBehaviour m)
		{
			foreach (Coroutine c in m.coroutines.ToArray()) Stop(c);
		}

		internal static void QueueDestroy(Object o) { pendingDestroy.Add(o); }

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				if (g.transform.parentValue != null) g.transform.parentValue.children.Remove(g.transform);
				g.transform.parentValue = null;
				DestroyTree(g);
			}
			else if (o is Transform)
				Debug.Log("Destroying the transform component is not allowed");
			else if (o is Component c)
			{
				if (c.gameObjectValue != null) c.gameObjectValue.components.Remove(c);
				DestroyComponent(c);
			}
			else o.destroyed = true;
		}

		static void DestroyTree(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in g.components) DestroyComponent(c);
			g.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour m) StopAll(m);
		}

		static void DestroyAll()
		{
			pendingDestroy.Clear();
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components) DestroyComponent(c);
				g.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			awake.Clear();
			running.Clear();
			colliders.Clear();
			touching.Clear();
		}
	}
}
