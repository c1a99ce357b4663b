// Stand-in for Unity's UI (Text, Image, Button, Slider) and UnityEvent. A Button's onClick holds the
// calls its prefab wires (a target object, "Type.Method" and an optional argument), as the editor's
// persistent calls do, plus listeners added from code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		/// <summary>One call wired in a prefab: a component of the target (or the object itself) and a method.</summary>
		public class PersistentCall {
			public Object target;       // a GameObject of the prefab
			public string findName;     // or an object found by name when the call runs
			public string typeName;
			public string methodName;
			public bool hasArg;
			public object arg;
		}

		public List<PersistentCall> calls = new List<PersistentCall>();
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction a) { listeners.Add(a); }

		public void Invoke() {
			foreach (PersistentCall c in calls.ToList()) Call(c);
			foreach (UnityAction a in listeners.ToList()) a();
		}

		static void Call(PersistentCall c) {
			GameObject g = c.findName != null ? GameObject.Find(c.findName) : c.target as GameObject;
			if (g == null) throw new MissingReferenceException("The target of " + c.typeName + "." + c.methodName + " is missing.");
			object target = c.typeName == "GameObject" ? (object)g : g.GetComponent(c.typeName);
			if (target == null) throw new MissingReferenceException(g.name + " has no " + c.typeName + " for " + c.methodName + ".");
			int argCount = c.hasArg ? 1 : 0;
			MethodInfo m = Messages.FindMethod(target.GetType(), c.methodName, argCount, c.arg);
			if (m == null) throw new MissingMethodException(c.typeName + "." + c.methodName + " was not found.");
			Messages.Call(target, m, c.hasArg, c.arg);
		}

		internal UnityEvent CloneWith(Func<object, object> remap) {
			var e = new UnityEvent();
			foreach (PersistentCall c in calls)
				e.calls.Add(new PersistentCall { target = (Object)remap(c.target), findName = c.findName, typeName = c.typeName, methodName = c.methodName, hasArg = c.hasArg, arg = remap(c.arg) });
			return e;
		}
	}
}

namespace UnityEngine {
	public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } }
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic {
		public Sprite sprite;
		/// <summary>Sizes the RectTransform to the sprite's own size.</summary>
		public void SetNativeSize() {
			if (sprite != null) ((RectTransform)transform).sizeDelta = sprite.rect.size;
		}
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent();
	}

	/// <summary>Keeps its value between minValue and maxValue, as Unity's slider does.</summary>
	public class Slider : Selectable {
		public float minValue = 0f;
		public float maxValue = 1f;
		[SerializeField] float m_Value;
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
	}
}
