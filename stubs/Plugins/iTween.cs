// Stand-in for the iTween tweening plug-in: MoveTo, MoveFrom, ScaleTo, ValueTo, ShakePosition and
// Stop, driven by a hashtable of arguments. Each tween is an iTween component on the tweened object
// that advances by Time.deltaTime in its Update, over the engine's simulated time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>The curves the scripts ask for; easeOutExpo is what a call without "easetype" gets.</summary>
	public enum EaseType { linear, easeInOutExpo, easeInBack, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Value, Shake }
	const double Eps = 1e-4;

	Kind kind;
	Hashtable args;
	float duration = 1f, delay;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	bool isLocal, begun, finished;
	double elapsed;
	bool[] axes = new bool[3];
	Vector3 from, to;
	float valueFrom, valueTo;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, Kind.Move, args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args, false); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.Shake, args, false); }

	/// <summary>Removes every tween running on the object.</summary>
	public static void Stop(GameObject target) {
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) DestroyImmediate(t);
	}

	static void Launch(GameObject target, Kind kind, Hashtable given, bool fromValues) {
		var a = new Hashtable(given ?? new Hashtable(), StringComparer.OrdinalIgnoreCase);
		if (kind != Kind.Value)
			foreach (iTween old in target.GetComponents<iTween>())
				if (old.kind == kind && !old.finished) DestroyImmediate(old);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = a;
		if (a.ContainsKey("time")) t.duration = Convert.ToSingle(a["time"]);
		if (a.ContainsKey("delay")) t.delay = Convert.ToSingle(a["delay"]);
		if (a.ContainsKey("easetype")) t.ease = Parse<EaseType>(a["easetype"]);
		if (a.ContainsKey("looptype")) t.loop = Parse<LoopType>(a["looptype"]);
		if (a.ContainsKey("islocal")) t.isLocal = Convert.ToBoolean(a["islocal"]);
		string[] keys = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) t.axes[i] = a.ContainsKey(keys[i]);
		if (kind == Kind.Value) {
			t.valueFrom = Convert.ToSingle(a["from"] ?? 0f);
			t.valueTo = Convert.ToSingle(a["to"] ?? 0f);
		}
		if (fromValues) {
			// MoveFrom: jump to the given values now and tween back to where the object was.
			t.to = t.Read();
			t.from = t.WithGivenAxes(t.to);
			t.Write(t.from);
			t.begun = true;
		}
	}

	static T Parse<T>(object v) where T : struct { return v is T e ? e : (T)Enum.Parse(typeof(T), v.ToString(), true); }

	Vector3 Read() {
		if (kind == Kind.Scale) return transform.localScale;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Write(Vector3 v) {
		if (kind == Kind.Scale) transform.localScale = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}

	/// <summary>The vector with the axes that the arguments name replaced by their values.</summary>
	Vector3 WithGivenAxes(Vector3 v) {
		if (axes[0]) v.x = Convert.ToSingle(args["x"]);
		if (axes[1]) v.y = Convert.ToSingle(args["y"]);
		if (axes[2]) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	void Begin() {
		begun = true;
		from = Read();
		if (kind == Kind.Shake) to = args["amount"] is Vector3 amount ? amount : WithGivenAxes(Vector3.zero);
		else if (kind != Kind.Value) to = WithGivenAxes(from);
	}

	void Update() {
		if (args == null) { DestroyImmediate(this); return; }
		if (finished) return;
		elapsed += Time.deltaTime;
		if (elapsed + Eps < delay) return;
		if (!begun) Begin();
		double run = Math.Max(0.0, elapsed - delay);
		float p;
		if (loop == LoopType.none || duration <= 0f) {
			if (run + Eps >= duration) { Finish(); return; }
			p = (float)(run / duration);
		} else if (loop == LoopType.loop) {
			p = (float)(run % duration / duration);
		} else {
			double c = run % (2.0 * duration);
			p = (float)(c <= duration ? c / duration : 2.0 - c / duration);
		}
		Apply(Ease(ease, p), p, false);
	}

	/// <summary>Sets the end value exactly, sends the last onupdate, removes the tween, then sends oncomplete.</summary>
	void Finish() {
		finished = true;
		Apply(1f, 1f, true);
		DestroyImmediate(this);
		if (args["oncomplete"] is string method) {
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			if (args.ContainsKey("oncompleteparams")) target.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Apply(float e, float p, bool end) {
		object update = null;
		bool hasUpdate = false;
		switch (kind) {
			case Kind.Move:
			case Kind.Scale:
				Vector3 v = end ? to : from + (to - from) * e;
				Vector3 now = Read();
				if (axes[0]) now.x = v.x;
				if (axes[1]) now.y = v.y;
				if (axes[2]) now.z = v.z;
				Write(now);
				break;
			case Kind.Shake:
				// Jiggles by up to the amount on each axis, fading out; it ends where it started.
				float fade = end ? 0f : 1f - p;
				Vector3 pos = Read();
				if (to.x != 0f) pos.x = from.x + UnityEngine.Random.Range(-1f, 1f) * to.x * fade;
				if (to.y != 0f) pos.y = from.y + UnityEngine.Random.Range(-1f, 1f) * to.y * fade;
				if (to.z != 0f) pos.z = from.z + UnityEngine.Random.Range(-1f, 1f) * to.z * fade;
				Write(pos);
				break;
			case Kind.Value:
				update = end ? valueTo : valueFrom + (valueTo - valueFrom) * e;
				hasUpdate = true;
				break;
		}
		if (args["onupdate"] is string method) {
			GameObject target = args["onupdatetarget"] as GameObject ?? gameObject;
			if (hasUpdate) target.SendMessage(method, update, SendMessageOptions.DontRequireReceiver);
			else target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	static float Ease(EaseType type, float p) {
		switch (type) {
			case EaseType.easeInOutExpo:
				if (p <= 0f) return 0f;
				if (p >= 1f) return 1f;
				return p < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * p - 10f) : 1f - 0.5f * Mathf.Pow(2f, 10f - 20f * p);
			case EaseType.easeInBack:
				const float s = 1.70158f;
				return p * p * ((s + 1f) * p - s);
			case EaseType.easeOutExpo:
				return p >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * p);
			default:
				return p;
		}
	}
}
