// Stand-in for the iTween tween library: a small tween engine on the engine stand-in's frame loop.
// MoveTo, RotateTo and FadeTo put an iTween component on the target that moves it a little every
// Update by Time.deltaTime and destroys itself at the end (a looping tween runs until replaced).
// Only the keys, ease types and loop types that the game uses are understood; keys are matched
// without regard to case, and missing axes keep their current value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour {

	// easeOutExpo is not named by the game: it is the ease of a tween that names none.
	public enum EaseType { easeInQuad, easeOutQuint, easeInOutQuart, easeOutSine, easeOutExpo, easeInBack, easeInOutBounce, easeInOutElastic, linear, spring }

	public enum LoopType { none, loop, pingPong }

	// The arg tables of the running tweens, in the order they were started.
	public static List<Hashtable> tweens = new List<Hashtable>();

	// The running tween components, which Pause and Resume act on.
	static readonly List<iTween> running = new List<iTween>();

	enum Kind { Move, Rotate, Fade }

	Kind kind;
	Hashtable args;
	float duration, elapsed, pathLength;
	EaseType ease;
	LoopType loopType;
	bool local, begun, finished, paused;
	bool forward = true;
	Vector3 from;     // position or Euler angles; a fade keeps its alpha in x
	Vector3 to;       // where the interpolation heads (a rotation: from plus the shortest turn)
	Vector3 end;      // the exact value set when the tween ends
	Vector3[] points; // the way points, when a path (a Vector3[]) is given

	public static Hashtable Hash(params object[] args) {
		if (args.Length % 2 != 0) {
			Debug.Log("iTween.Hash: the arguments must come in key, value pairs");
			return null;
		}
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Rotate);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Fade);
	}

	public static void Pause() {
		SetPaused(true);
	}

	public static void Resume() {
		SetPaused(false);
	}

	static void SetPaused(bool value) {
		Prune();
		foreach (iTween tween in running) {
			tween.paused = value;
		}
	}

	// A new tween of the same kind on the same object replaces the running one, unless it asks for
	// exactly the same thing: then the running one goes on, so a call repeated every frame does not
	// restart it.
	static void Launch(GameObject target, Hashtable args, Kind kind) {
		if (target == null) return;
		if (args == null) args = new Hashtable();
		Prune();
		for (int i = running.Count - 1; i >= 0; i--) {
			iTween other = running[i];
			if (other.kind != kind || other.gameObject != target) continue;
			if (SameArgs(other.args, args)) return;
			other.Stop();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.duration = Float(args, "time", 1f);
		tween.ease = EnumArg(args, "easetype", EaseType.easeOutExpo);
		tween.loopType = EnumArg(args, "looptype", LoopType.none);
		tween.local = Bool(args, "islocal", false);
		running.Add(tween);
		tweens.Add(args);
	}

	// Drops the tweens whose component or object has been destroyed.
	static void Prune() {
		for (int i = running.Count - 1; i >= 0; i--) {
			if (running[i] == null || running[i].finished) {
				tweens.Remove(running[i].args);
				running.RemoveAt(i);
			}
		}
	}

	void Update() {
		if (finished || paused) return;
		if (args == null) {
			// A copy made by Instantiate: the tween stays with the original.
			Destroy(this);
			return;
		}
		if (!begun) {
			Begin();
			begun = true;
		}
		elapsed += Time.deltaTime;
		if (duration <= 0f || elapsed >= duration) {
			if (loopType == LoopType.none) {
				Set(end);
				Stop();
				return;
			}
			elapsed = duration > 0f ? elapsed % duration : 0f;
			if (loopType == LoopType.pingPong) forward = !forward;
		}
		float t = duration > 0f ? elapsed / duration : 1f;
		float e = Ease(ease, forward ? t : 1f - t);
		Set(points != null ? PathPoint(e) : from + (to - from) * e);
	}

	void OnDestroy() {
		running.Remove(this);
		tweens.Remove(args);
	}

	void Stop() {
		finished = true;
		running.Remove(this);
		tweens.Remove(args);
		Destroy(this);
	}

	// Reads the start values on the tween's first frame.
	void Begin() {
		if (kind == Kind.Move) {
			Vector3 cur = local ? transform.localPosition : transform.position;
			Vector3[] path = Arg(args, "path") as Vector3[];
			if (path != null && path.Length > 0) {
				List<Vector3> list = new List<Vector3>();
				if (Bool(args, "movetopath", true)) list.Add(cur);
				list.AddRange(path);
				points = list.ToArray();
				for (int i = 1; i < points.Length; i++) {
					pathLength += Vector3.Distance(points[i - 1], points[i]);
				}
				cur = points[0];
				end = points[points.Length - 1];
			} else {
				end = new Vector3(Float(args, "x", cur.x), Float(args, "y", cur.y), Float(args, "z", cur.z));
			}
			from = cur;
			to = end;
		} else if (kind == Kind.Rotate) {
			from = local ? transform.localEulerAngles : transform.eulerAngles;
			end = new Vector3(Float(args, "x", from.x), Float(args, "y", from.y), Float(args, "z", from.z));
			to = new Vector3(from.x + Turn(from.x, end.x), from.y + Turn(from.y, end.y), from.z + Turn(from.z, end.z));
		} else {
			float a = renderer != null ? renderer.material.color.a : 0f;
			from = new Vector3(a, 0f, 0f);
			end = new Vector3(Float(args, "alpha", a), 0f, 0f);
			to = end;
		}
	}

	void Set(Vector3 value) {
		if (kind == Kind.Move) {
			if (local) transform.localPosition = value;
			else transform.position = value;
		} else if (kind == Kind.Rotate) {
			if (local) transform.localEulerAngles = value;
			else transform.eulerAngles = value;
		} else if (renderer != null) {
			Color c = renderer.material.color;
			c.a = value.x;
			renderer.material.color = c;
		}
	}

	// The point at fraction e of the path's length, along the straight legs between way points.
	Vector3 PathPoint(float e) {
		float d = Math.Max(0f, Math.Min(1f, e)) * pathLength;
		for (int i = 1; i < points.Length; i++) {
			float leg = Vector3.Distance(points[i - 1], points[i]);
			if (d <= leg && leg > 0f) return points[i - 1] + (points[i] - points[i - 1]) * (d / leg);
			d -= leg;
		}
		return points[points.Length - 1];
	}

	// The shortest signed turn from one angle to another, in degrees.
	static float Turn(float from, float to) {
		float d = (to - from) % 360f;
		if (d > 180f) return d - 360f;
		if (d < -180f) return d + 360f;
		return d;
	}

	// Penner-style easing curves: t runs 0..1 and the result is the share of the way done.
	static float Ease(EaseType type, float t) {
		float u = t - 1f;
		switch (type) {
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeOutQuint:
			return u * u * u * u * u + 1f;
		case EaseType.easeInOutQuart:
			return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * u * u * u * u;
		case EaseType.easeOutSine:
			return (float)Math.Sin(t * Math.PI / 2.0);
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
		case EaseType.easeInBack:
			return t * t * (2.70158f * t - 1.70158f);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) * 0.5f : BounceOut(2f * t - 1f) * 0.5f + 0.5f;
		case EaseType.easeInOutElastic:
			return InOutElastic(t);
		case EaseType.spring:
			// Overshoots, swings back and settles on the target.
			return 1f - (float)(Math.Pow(1.0 - t, 3.0) * Math.Cos(2.5 * Math.PI * t));
		default:
			return t;
		}
	}

	static float BounceOut(float t) {
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}

	static float InOutElastic(float t) {
		if (t <= 0f) return 0f;
		if (t >= 1f) return 1f;
		const double p = 0.45;
		double u = 2.0 * t - 1.0;
		double wave = Math.Sin((u - p / 4.0) * 2.0 * Math.PI / p);
		if (u < 0.0) return (float)(-0.5 * Math.Pow(2.0, 10.0 * u) * wave);
		return (float)(0.5 * Math.Pow(2.0, -10.0 * u) * wave + 1.0);
	}

	// ---- reading the arg table (keys without regard to case) ----

	static object Arg(Hashtable args, string key) {
		foreach (DictionaryEntry entry in args) {
			string k = entry.Key as string;
			if (k != null && string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) return entry.Value;
		}
		return null;
	}

	static float Float(Hashtable args, string key, float fallback) {
		object value = Arg(args, key);
		return value != null ? Convert.ToSingle(value, CultureInfo.InvariantCulture) : fallback;
	}

	static bool Bool(Hashtable args, string key, bool fallback) {
		object value = Arg(args, key);
		return value != null ? Convert.ToBoolean(value, CultureInfo.InvariantCulture) : fallback;
	}

	// Takes the enum value itself or its name.
	static T EnumArg<T>(Hashtable args, string key, T fallback) where T : struct {
		object value = Arg(args, key);
		if (value is T) return (T)value;
		T parsed;
		if (value is string && Enum.TryParse((string)value, true, out parsed)) return parsed;
		return fallback;
	}

	static bool SameArgs(Hashtable a, Hashtable b) {
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry entry in a) {
			string k = entry.Key as string;
			object other = k != null ? Arg(b, k) : b[entry.Key];
			if (!object.Equals(entry.Value, other)) return false;
		}
		return true;
	}
}
