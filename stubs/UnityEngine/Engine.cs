// Stand-in for the Unity engine: the frame loop, coroutines, scene loads and the host API.
// Engine is not Unity's: it is what the example and the tests use to play the engine's part
// (step frames and time, feed input, register scene builders, quit, pause, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public MethodInfo method; public float due, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static bool inFrame;

		/// <summary>Seconds of game time that one frame lasts before timeScale.</summary>
		public static float FrameSeconds = 0.02f;
		public static int FrameCount;

		/// <summary>Clears every object, scene, input and setting; saved data goes to a new temporary folder.</summary>
		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); sceneBuilders.Clear();
			pendingScene = null; pendingOperation = null; inFrame = false; FrameCount = 0;
			Time.Reset(); Input.Reset(); Screen.Reset(); Application.Reset(); Resources.Reset(); Debug.Logs.Clear();
			Handheld.Movies.Clear();
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Application.persistentDataPath);
			GooglePlayGames.PlayGamesPlatform.ResetStandIn();
		}

		public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }

		/// <summary>A prefab: an object outside the scene, with no lifecycle, to hand to Instantiate.</summary>
		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		/// <summary>Runs one frame: Start, Update, physics, coroutines, invokes, then scene loads and destroys.</summary>
		public static void Step()
		{
			inFrame = true;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.unscaledDeltaTime = FrameSeconds;
			Time.time += Time.deltaTime;
			RunStarts();
			// Only Start and Update are sent each frame; FixedUpdate and LateUpdate, which Unity
			// calls, never run here.
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
			// A rigidbody only moves by velocity times deltaTime once per frame, with no gravity,
			// collisions or fixed timestep as in Unity.
			foreach (Rigidbody r in Behaviours<Rigidbody>())
				if (!r.isKinematic) r.transform.position += r.velocity * Time.deltaTime;
			foreach (Coroutine c in coroutines.ToList()) c.Advance();
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.ToList())
			{
				if (i.owner.destroyed || i.owner.gameObject.destroyed) { invokes.Remove(i); continue; }
				if (!i.owner.gameObject.activeInHierarchy) continue;
				i.due -= Time.deltaTime;
				if (i.due <= 0) { i.due += i.rate; Invoke(i.method, i.owner); }
			}
			Input.EndFrame();
			inFrame = false;
			if (pendingScene != null) LoadNow();
			FlushDestroyed();
			FrameCount++;
		}

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

		/// <summary>Runs frames until the given seconds of frame time have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameSeconds - 1e-4);
			Step(Math.Max(frames, 1));
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationPause", paused);
		}

		/// <summary>Every component of the given type in the scene, active or not.</summary>
		public static List<T> Behaviours<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed) foreach (Component c in g.components.ToList()) if (c is T t) list.Add(t);
			return list;
		}
		static List<MonoBehaviour> Behaviours() { return Behaviours<MonoBehaviour>(); }

		internal static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.awoken && !b.started && b.isActiveAndEnabled && !b.destroyed)
					{
						b.started = true;
						again = true;
						object r = Call(b, "Start");
						if (r is IEnumerator e) StartCoroutine(b, e);
					}
				}
			}
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour b) Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			if (g.isAsset || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList()) Awake(c);
			foreach (Transform t in g.transform.children.ToList()) AwakeTree(t.gameObject);
		}

		internal static void StopCoroutinesTree(GameObject g)
		{
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner.gameObject, g) || IsChildOf(c.owner.transform, g.transform)) c.done = true;
		}

		static bool IsChildOf(Transform t, Transform root)
		{
			for (Transform p = t.parent; !ReferenceEquals(p, null); p = p.parent) if (ReferenceEquals(p, root)) return true;
			return false;
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines) if (c.owner == b) c.done = true;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			methodCache[key] = found;
			return found;
		}

		static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name, args.Length);
			return m == null ? null : Invoke(m, b, args);
		}

		internal static object Invoke(MethodInfo m, object target, params object[] args)
		{
			// An exception from a called message is rethrown with its own stack trace and stops
			// the rest of the Step, whereas Unity logs it and goes on running other scripts.
			try { return m.Invoke(target, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal static AsyncOperation LoadScene(string name)
		{
			pendingScene = name;
			pendingOperation = new AsyncOperation();
			AsyncOperation op = pendingOperation;
			// Outside a Step the scene loads at once, and inside one it loads at the end of that
			// frame; Unity's LoadScene finishes in the next frame instead.
			if (!inFrame) LoadNow();
			return op;
		}

		static void LoadNow()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOperation;
			pendingScene = null;
			foreach (GameObject g in objects.ToList())
				if (!g.transform.root.gameObject.persistent) MarkDestroyed(g);
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			Application.loadedLevelName = name;
			Debug.Log("Scene loaded: " + name);
			if (sceneBuilders.TryGetValue(name, out Action build)) build();
			op.isDone = true;
			op.progress = 1f;
		}

		/// <summary>
		/// Only sets flags and ends coroutines; it sends no OnDisable or OnDestroy, which Unity
		/// calls on objects it destroys.
		/// </summary>
		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner.gameObject, g)) c.done = true;
			foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
		}

		static void FlushDestroyed()
		{
			foreach (GameObject g in destroyQueue.ToList())
			{
				MarkDestroyed(g);
				if (g.transform.parent != null) g.transform.parent = null;
			}
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void ApplySerializerDefaults(object c)
		{
			// Only public fields get these defaults here, while Unity's serializer also fills
			// private fields marked SerializeField.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		/// <summary>Instantiate: copies a GameObject tree (or a component's tree) as Unity does.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (object o in map.Values) if (o is Component c) Remap(c, map);
			copy.activeSelfValue = source.activeSelf;
			AwakeTree(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name) { activeSelfValue = false, layer = source.layer, tag = source.tag };
			map[source] = g;
			Transform t = g.transform, st = source.transform;
			map[st] = t;
			t.localPosition = st.localPosition; t.localEulerAngles = st.localEulerAngles; t.localScale = st.localScale;
			((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
			t.parent = parent;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = c.CloneShallow();
				copy.go = g; copy.awoken = false; copy.started = false;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children.ToList())
			{
				GameObject cg = CopyTree(child.gameObject, t, map);
				cg.activeSelfValue = child.gameObject.activeSelf;
			}
			return g;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
					else if (v is Array a)
					{
						Array n = (Array)a.Clone();
						for (int i = 0; i < n.Length; i++) { object e = n.GetValue(i); if (e != null && map.TryGetValue(e, out object m)) n.SetValue(m, i); }
						f.SetValue(c, n);
					}
					else if (v is IList l && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList n = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object e in l) n.Add(e != null && map.TryGetValue(e, out object m) ? m : e);
						f.SetValue(c, n);
					}
				}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float secondsLeft;
		internal bool done;

		internal void Advance()
		{
			if (done) return;
			if (owner.destroyed || owner.gameObject.destroyed) { done = true; return; }
			if (waitingFor is WaitForSeconds) { secondsLeft -= Time.deltaTime; if (secondsLeft > 1e-5f) return; }
			if (waitingFor is AsyncOperation op && !op.isDone) return;
			if (waitingFor is WWW w && !w.isDone) return;
			if (waitingFor is Coroutine other && !other.done) return;
			waitingFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				// An exception from MoveNext leaves Step as well, where Unity logs it and ends
				// only this coroutine.
				if (!top.MoveNext())
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				waitingFor = current;
				if (current is WaitForSeconds ws) secondsLeft = ws.seconds;
				break;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
