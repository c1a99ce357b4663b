// The stand-in engine's host: it holds the scene and runs frames of simulated time (Start, Update,
// coroutines, invokes, then deferred destroys), in place of the Unity player. Nothing waits on the
// wall clock, so minutes of game time pass at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public const float FrameTime = 1f / 30f;

		internal static List<GameObject> roots = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		static long frame;

		/// <summary>Every line the engine and the scripts printed, in order.</summary>
		public static List<string> Output { get; } = new List<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; set; }
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>When false, printed lines are only recorded, not written to the console.</summary>
		public static bool Echo { get; set; } = true;

		public static double Now { get { return frame * (double)FrameTime; } }
		public static IReadOnlyList<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

		class InvokeEntry { public MonoBehaviour owner; public string method; public double due; }

		public static void Print(string line) {
			Output.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>Errors: exceptions in scripts, messages without receivers.</summary>
		internal static void Error(string line) { Print("error: " + line); }

		/// <summary>Clears the scene, the time, the recorded output and the cached assets.</summary>
		public static void Reset() {
			foreach (GameObject g in roots.ToList()) DestroyNow(g);
			roots.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			frame = 0;
			Output.Clear();
			QuitRequested = false;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Input.mousePosition = Vector3.zero; Input.pressed = false;
			Resources.ClearCache();
			PlayerPrefs.Reload();
			Time.deltaTime = FrameTime;
		}

		/// <summary>Runs frames until the given seconds of game time have passed (at least one frame).</summary>
		public static void Step(float seconds) {
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>One frame: Start, Update, coroutines, invokes, then the destroys that are due.</summary>
		public static void Frame() {
			// A tap or send between frames stands for the last frame's input: its destroys are done
			// before this frame's Start, as Unity does them at the end of the frame they were asked in.
			DestroyDue();
			frame++;
			Time.deltaTime = FrameTime;
			for (int pass = 0; pass < 10; pass++) {
				var pending = Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList();
				if (pending.Count == 0) break;
				foreach (MonoBehaviour b in pending) {
					if (b.started || !Alive(b)) continue;
					b.started = true;
					Run(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours().ToList())
				if (b.started && b.enabled && Alive(b)) Run(b, "Update");
			foreach (Coroutine c in coroutines.ToList()) if (!c.done) StepCoroutine(c);
			coroutines.RemoveAll(c => c.done);
			foreach (InvokeEntry e in invokes.ToList()) {
				if (e.due > Now + 1e-6 || !invokes.Contains(e)) continue;
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				invokes.Remove(e);
				Guard(() => {
					MethodInfo m = Messages.FindMethod(e.owner.GetType(), e.method, 0, null);
					if (m == null) throw new MissingMethodException("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					Messages.Call(e.owner, m, false, null);
				});
			}
			DestroyDue();
		}

		static void DestroyDue() {
			foreach (var d in destroyQueue.ToList()) {
				if (d.due > Now + 1e-6) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.obj);
			}
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject != null && b.gameObject.activeInHierarchy; }

		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject g in AllSceneObjects(false))
				foreach (Component c in g.components.ToList())
					if (c is MonoBehaviour b && !b.destroyed) yield return b;
		}

		static void Run(MonoBehaviour b, string name) {
			MethodInfo m = Messages.FindMethod(b.GetType(), name, 0, null);
			if (m == null) return;
			Guard(() => {
				object r = Messages.Call(b, m, false, null);
				if (r is IEnumerator routine) StartCoroutine(b, routine, name);
			});
		}

		internal static void Guard(Action a) {
			try { a(); }
			catch (Exception e) { Error(e.GetType().Name + ": " + e.Message + FirstFrame(e)); }
		}

		static string FirstFrame(Exception e) {
			string st = e.StackTrace ?? "";
			string line = st.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
			return line.Length > 0 ? " (" + line + ")" : "";
		}

		/// <summary>Active objects of the scene, depth first; with includeInactive, all of them.</summary>
		internal static IEnumerable<GameObject> AllSceneObjects(bool includeInactive) {
			foreach (GameObject r in roots.ToList())
				foreach (GameObject g in Tree(r, includeInactive)) yield return g;
		}

		internal static IEnumerable<GameObject> Tree(GameObject g, bool includeInactive) {
			if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) yield break;
			yield return g;
			foreach (Transform c in g.transform.children.ToList())
				foreach (GameObject x in Tree(c.gameObject, includeInactive)) yield return x;
		}

		internal static void SetInScene(GameObject g, bool inScene) {
			foreach (GameObject x in Tree(g, true)) x.inScene = inScene;
		}

		internal static void Awake(Component c) {
			if (c is MonoBehaviour b) {
				if (b.awoken) return;
				b.awoken = true;
				Run(b, "Awake");
			} else if (engineAwoken.Add(c)) c.OnEngineAwake();
		}

		/// <summary>Runs Awake on the components of objects that have just become active in the scene.</summary>
		internal static void Activate(GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (GameObject x in Tree(g, false).ToList())
				foreach (Component c in x.components.ToList())
					if (!c.destroyed) Awake(c);
		}
		static HashSet<Component> engineAwoken = new HashSet<Component>();

		internal static void ScheduleDestroy(Object o, float t) { destroyQueue.Add((o, Now + Math.Max(0f, t))); }

		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				Transform p = g.transform.parent;
				if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
				foreach (Component c in g.components) { c.destroyed = true; engineAwoken.Remove(c); }
				g.destroyed = true;
			} else if (o is Component c) {
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else o.destroyed = true;
			coroutines.RemoveAll(x => x.owner.destroyed);
			invokes.RemoveAll(x => x.owner.destroyed);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time) {
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Now + time });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) {
			invokes.RemoveAll(e => e.owner == owner && e.method == method);
		}

		/// <summary>Runs the routine to its first yield at once, as Unity does, then once a frame.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			var c = new Coroutine { owner = owner, methodName = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name) {
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && c.methodName == name) c.done = true;
		}

		static void StepCoroutine(Coroutine c) {
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			if (c.waitFor is WaitForSeconds && Now + 1e-6 < c.resumeAt) return;
			if (c.waitFor is WWW w && !w.isDone) return;
			if (c.waitFor is Coroutine inner && !inner.done) return;
			Advance(c);
		}

		static void Advance(Coroutine c) {
			Guard(() => {
				while (c.stack.Count > 0) {
					IEnumerator top = c.stack.Peek();
					if (!top.MoveNext()) { c.stack.Pop(); continue; }
					object y = top.Current;
					c.waitFor = y;
					if (y is WaitForSeconds ws) c.resumeAt = Now + ws.seconds;
					else if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
					return;
				}
				c.done = true;
			});
			if (c.stack.Count == 0) c.done = true;
		}

		// ---- what the player does: scene objects, taps, pointer ----

		/// <summary>Puts a copy of the prefab in the scene under the prefab's own name, as a scene's root object.</summary>
		public static GameObject Spawn(GameObject prefab) {
			return Cloner.Clone(prefab, out _, prefab.name);
		}

		/// <summary>A tap on a Button: runs its onClick where the Button is enabled and its object active.</summary>
		public static bool Tap(GameObject g) {
			UI.Button b = g == null ? null : g.GetComponent<UI.Button>();
			if (b == null || !b.enabled || !b.interactable || !g.activeInHierarchy) return false;
			Guard(() => b.onClick.Invoke());
			return true;
		}

		/// <summary>Sets where the pointer is and whether it is held, as Input reports it.</summary>
		public static void SetPointer(Vector3 screenPosition, bool pressed) {
			Input.mousePosition = screenPosition;
			Input.pressed = pressed;
		}
	}
}
