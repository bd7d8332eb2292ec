// Stand-in for the Unity engine (UnityEngine): objects, components and their lifecycle.
// Not Unity: just enough of it for the game's scripts to run in a plain .NET process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			// Unlike Unity, which destroys objects only after the current frame's updates, a
			// component other than a Transform is removed and marked destroyed at once here, so it
			// reads as null straight away.
			if (o is Component c && !(o is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else if (o is Component t) Engine.destroyQueue.Add(t.gameObject);
			else if (o is GameObject g) Engine.destroyQueue.Add(g);
			else o.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g != null) g.transform.root.gameObject.persistent = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.eulerAngles = rotation.eulerAngles;
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isAsset;
		internal bool persistent;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			// Every object here gets a RectTransform as its transform, unlike Unity, where a plain
			// new GameObject gets a Transform.
			components.Add(new RectTransform { go = this });
			if (!asset) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value) { if (activeInHierarchy) Engine.AwakeTree(this); }
			else Engine.StopCoroutinesTree(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Engine.ApplySerializerDefaults(c);
			components.Add(c);
			if (!isAsset && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T own = GetComponent<T>();
			if (own != null) return own;
			// Children are searched whether active or not, unlike Unity's GetComponentInChildren,
			// which by default skips inactive objects.
			foreach (Transform child in transform.children) { T t = child.gameObject.GetComponentInChildren<T>(); if (t != null) return t; }
			return null;
		}

		/// <summary>Calls the named method on every script of this object, as the engine does for
		/// messages such as OnTriggerEnter or OnCollisionEnter.</summary>
		public void SendMessage(string methodName, object value)
		{
			// Unlike Unity, a message that no script receives is dropped silently, and only
			// methods taking one argument are found.
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? Engine.FindMethod(c.GetType(), methodName, 1) : null;
				if (m != null) Engine.Invoke(m, c, value);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
		internal Component CloneShallow() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, 1);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, new[] { value }));
		}
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = Engine.FindMethod(GetType(), methodName, 0), due = time, rate = repeatRate });
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}
		public void SetParent(Transform p) { parent = p; }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }

		public Vector3 position
		{
			// Unlike Unity, parent rotation and scale are ignored: world position is only the sum
			// of local positions, so local (0, 0, 1) under a parent at (5, 0, 0) turned 90 degrees
			// stays (5, 0, 1).
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}
		public Vector3 eulerAngles
		{
			get { return parentValue == null ? localEulerAngles : Vector3.Wrap(parentValue.eulerAngles + localEulerAngles); }
			set { localEulerAngles = Vector3.Wrap(parentValue == null ? value : value - parentValue.eulerAngles); }
		}
		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>Turns the object so that its forward (+z) axis points at the target.</summary>
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude == 0) return;
			float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg;
			eulerAngles = new Vector3(pitch, yaw, 0);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
