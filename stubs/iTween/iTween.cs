// Stand-in for the iTween tweening library as src/ calls it: each tween is a component on its
// object that runs per frame (and dies with it), and iTweenPath holds named paths. Written from
// how src/ calls them; it is not iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutSine, easeOutBack, easeInBack, easeOutElastic, easeOutExpo }

	string kind;
	Hashtable args;
	float time = 1, delay, elapsed, last;
	bool realTime, begun, done, whole;
	EaseType ease = EaseType.easeOutExpo;
	Vector3 from3, to3;
	float from1, to1;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	/// <summary>
	/// Here a punch is a single sine bump from the start scale out by the amount and back, while
	/// iTween's PunchScale shakes with a decaying overshoot.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	// Puts the object that fraction along the path, the nodes joined by straight lines.
	public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
		if (path == null || path.Length == 0) return;
		// iTween itself puts the object on a smooth curve through the nodes rather than on these
		// straight segments.
		float at = Math.Max(0, Math.Min(1, percent)) * (path.Length - 1);
		int i = Math.Min((int)at, path.Length - 2);
		target.transform.position = path.Length == 1 ? path[0] : Vector3.Lerp(path[i], path[i + 1], at - i);
	}

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		if (args.Contains("time")) t.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t.delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("easetype")) t.ease = (EaseType)args["easetype"];
		if (args.Contains("ignoretimescale")) t.realTime = (bool)args["ignoretimescale"];
	}

	float Arg(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

	Vector3 Target(string whole, Vector3 now) {
		if (args.Contains(whole)) return (Vector3)args[whole];
		return new Vector3(Arg("x", now.x), Arg("y", now.y), Arg("z", now.z));
	}

	void Begin() {
		switch (kind) {
		case "move": from3 = transform.position; to3 = Target("position", from3); break;
		case "scale": from3 = transform.localScale; to3 = Target("scale", from3); break;
		case "punch": from3 = transform.localScale; to3 = args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(0.1f, 0.1f, 0.1f); break;
		case "rotate": to3 = Target("amount", Vector3.zero); break;
		// Only the alpha is tweened, and only from an "a" argument; iTween's ColorTo also takes
		// "color" and "r", "g", "b".
		case "color": from1 = renderer.material.color.a; to1 = Arg("a", from1); break;
		case "audio": from1 = audio.volume; to1 = Arg("volume", from1); break;
		case "value":
			from1 = Convert.ToSingle(args["from"]);
			to1 = Convert.ToSingle(args["to"]);
			whole = args["from"] is int && args["to"] is int;
			break;
		}
	}

	void Apply(float p) {
		float e = Ease(p);
		switch (kind) {
		case "move": transform.position = Vector3.Lerp(from3, to3, e); break;
		case "scale": transform.localScale = Vector3.Lerp(from3, to3, e); break;
		case "punch": transform.localScale = from3 + to3 * (float)Math.Sin(Math.PI * p); break;
		case "rotate": transform.Rotate(to3 * (e - last)); break;
		case "color": Material m = renderer.material; Color c = m.color; c.a = from1 + (to1 - from1) * e; m.color = c; break;
		case "audio": audio.volume = from1 + (to1 - from1) * e; break;
		case "value":
			float v = from1 + (to1 - from1) * e;
			if (args.Contains("onupdate")) gameObject.SendMessage((string)args["onupdate"], whole ? (object)(int)Math.Round(v) : v);
			break;
		}
		last = e;
	}

	float Ease(float t) {
		const float s = 1.70158f;
		switch (ease) {
		case EaseType.linear: return t;
		case EaseType.easeInOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
		case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
		case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
		case EaseType.easeOutElastic: return t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		default: return t >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * t));
		}
	}

	void Update() {
		if (done) return;
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) { begun = true; Begin(); }
		float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		Apply(p);
		if (p < 1) return;
		done = true;
		// Any "oncompletetarget" or "oncompleteparams" is ignored here, whereas iTween sends the
		// message to that target with those parameters.
		if (args.Contains("oncomplete")) gameObject.SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}
}

// Named node lists; GetPath returns the nodes of an enabled path of that name.
public class iTweenPath : MonoBehaviour {
	internal static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName] = this; }
	void OnDisable() { if (paths.ContainsKey(pathName) && paths[pathName] == this) paths.Remove(pathName); }

	public static Vector3[] GetPath(string requestedName) {
		iTweenPath p;
		return paths.TryGetValue(requestedName, out p) ? p.nodes.ToArray() : null;
	}
}
