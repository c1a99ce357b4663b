// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform, with Unity's lifecycle (Awake, Start, Update, deferred Destroy,
// SendMessage, Invoke, coroutines) driven by Host over simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public class Object {
		[NonSerialized] string objName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Host.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Host.DestroyNow(obj); }
		/// <summary>
		/// Does nothing in this stub; Unity moves the object to a scene that is kept when another
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static Object Instantiate(Object original) { return Instantiate<Object>(original); }
		public static T Instantiate<T>(T original) where T : Object {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return (T)(Object)Cloner.Clone(go);
			if (original is Component c) {
				GameObject clone = Cloner.Clone(c.gameObject, out var map);
				return (T)map[c];
			}
			// Unity can also instantiate other objects, such as a ScriptableObject; in this stub
			// anything but a GameObject or Component throws.
			throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool inScene;
		[NonSerialized] bool active = true;
		[NonSerialized] RectTransform rect;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			// Every object gets a RectTransform in this stub. In Unity, a GameObject created from
			// script has a plain Transform.
			rect = new RectTransform();
			rect.Attach(this);
			components.Add(rect);
			if (inScene) Host.roots.Add(this);
		}

		public Transform transform { get { return rect; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get {
				if (destroyed || !inScene || !active) return false;
				Transform p = rect.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			Host.Activate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy) Host.Awake(c);
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !ReferenceEquals(c, null) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			return Host.Tree(this, includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, true, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, false, null, options); }

		/// <summary>Finds an active object by name, or by a path of names such as "a/b".</summary>
		public static GameObject Find(string name) {
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Host.AllSceneObjects(false)) {
				if (g.name != parts[0]) continue;
				Transform t = g.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that no object carries gives null here, whether or not it is defined. Unity throws
		/// for a tag that is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject g in Host.AllSceneObjects(false)) if (g.tag == tag) return g;
			return null;
		}
	}

	public class Component : Object {
		[NonSerialized] GameObject owner;
		internal void Attach(GameObject g) { owner = g; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		/// <summary>Engine components hook in here where Unity would initialise them on Awake.</summary>
		internal virtual void OnEngineAwake() { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal object waitFor;
		internal bool done;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine(methodName, value, true); }
		Coroutine StartCoroutine(string methodName, object value, bool hasArg) {
			MethodInfo m = Messages.FindMethod(GetType(), methodName, hasArg ? 1 : 0, value) ?? Messages.FindMethod(GetType(), methodName, 0, null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)Messages.Call(this, m, hasArg, value);
			return Host.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
	}

	public class Transform : Component, IEnumerable {
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		/// <summary>World position: the sum of the local positions up the hierarchy (no rotation or scale is simulated).</summary>
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		/// <summary>Reparents, keeping the local values as they are.</summary>
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// worldPositionStays is ignored, so true acts like false. Unity, given true, recomputes
		/// the local position, rotation and scale so the world ones stay the same.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, parentT)) return;
			GameObject g = gameObject;
			if (parentT != null) parentT.children.Remove(this); else Host.roots.Remove(g);
			parentT = p;
			if (p != null) {
				p.children.Add(this);
				if (!p.gameObject.inScene && g.inScene) Host.SetInScene(g, false);
				else if (p.gameObject.inScene && !g.inScene) Host.SetInScene(g, true);
			} else if (g.inScene) Host.roots.Add(g);
			Host.Activate(g);
		}

		/// <summary>Finds a child by name, or a descendant by a path such as "a/b", active or not.</summary>
		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	/// <summary>Finds and calls methods by name, as SendMessage, Invoke and the UI's persistent calls do.</summary>
	internal static class Messages {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static MethodInfo FindMethod(Type type, string name, int argCount, object arg) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (argCount == 0 && (ps.Length == 0 || ps.All(p => p.IsOptional))) return m;
					if (argCount == 1 && ps.Length >= 1 && ps.Skip(1).All(p => p.IsOptional) && Fits(ps[0].ParameterType, arg)) return m;
				}
			}
			return null;
		}

		/// <summary>A one-parameter method reached without an argument gets the parameter's default.</summary>
		static MethodInfo FindAny(Type type, string name) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 1) return m;
			return null;
		}

		static bool Fits(Type pt, object arg) {
			if (arg == null) return !pt.IsValueType;
			if (pt.IsInstanceOfType(arg)) return true;
			return arg is IConvertible && (pt.IsPrimitive || pt == typeof(string) || pt.IsEnum);
		}

		internal static object Call(object target, MethodInfo m, bool hasArg, object arg) {
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) {
				if (i == 0 && hasArg) args[i] = Convert(arg, ps[0].ParameterType);
				else args[i] = ps[i].IsOptional ? ps[i].DefaultValue : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static object Convert(object arg, Type t) {
			if (arg == null || t.IsInstanceOfType(arg)) return arg;
			if (t.IsEnum) return arg is string s ? Enum.Parse(t, s) : Enum.ToObject(t, arg);
			return System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>Calls the method on every MonoBehaviour of an active object, private methods included.</summary>
		internal static void Send(GameObject g, string name, bool hasArg, object arg, SendMessageOptions options) {
			if (g == null || !g.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in g.components.ToList()) {
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), name, hasArg ? 1 : 0, arg) ?? (hasArg ? FindMethod(c.GetType(), name, 0, null) : FindAny(c.GetType(), name));
				if (m == null) continue;
				received = true;
				// As in Unity, a message to a method returning IEnumerator starts it as a coroutine.
				if (Call(c, m, hasArg && m.GetParameters().Length > 0, arg) is IEnumerator routine) Host.StartCoroutine((MonoBehaviour)c, routine, name);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + g.name + ")");
		}
	}
}
