// Stand-in for the rest of Unity 4's UnityEngine that src/ calls: time, input, screen, scenes,
// PlayerPrefs, Social, audio, Animator, camera, renderer, particles, plain physics and NavMeshAgent.
// No sound, no rendering, no navmesh: each keeps and does what the scripts rest on.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Return, Alpha1, Alpha2, Alpha3 }

	public static class Input {
		static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// Keys and buttons come only from the host's Press, matched by name, so Press("Return")
		/// makes GetKeyDown(KeyCode.Return) true; Unity reads them from the input devices.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		/// <summary>
		/// An axis that was never set gives 0 here, unlike Unity, which throws for an axis not set
		/// up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		// The host's side: a key or button down for the next frame, an axis held until changed.
		public static void Press(string name) { down.Add(name); }
		public static void Release() { down.Clear(); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void Clear() { down.Clear(); axes.Clear(); }
	}

	public static class Screen {
		/// <summary>
		/// The size stays at 800 by 480 unless code assigns it, rather than following the real
		/// window as Unity's Screen does.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class AsyncOperation {
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		internal static RuntimePlatform HostPlatform() {
			if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
			return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		}

		public static void LoadLevel(string name) { Engine.LoadLater(name, 0); }
		public static void LoadLevel(int index) { Engine.LoadLater(Engine.SceneName(index), 0); }
		public static AsyncOperation LoadLevelAsync(string levelName) {
			Engine.LoadLater(levelName, 1);
			return new AsyncOperation();
		}
		public static void Quit() {
			Engine.Print("application quits");
			Engine.Quit = true;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Values live only in memory for this process and Save writes nothing, whereas Unity's
		/// PlayerPrefs are written to disk and kept between runs.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Draws nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	// Without an active platform (before Play Games is activated) nobody signs in and nothing is reported.
	public static class Social {
		class Offline : ILocalUser {
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}

		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active != null ? Active.localUser : new Offline(); } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (Active != null) Active.ReportProgress(achievementID, progress, callback); else callback(false);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (Active != null) Active.ReportScore(score, board, callback); else callback(false);
		}
		public static void ShowAchievementsUI() { if (Active != null) Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { if (Active != null) Active.ShowLeaderboardUI(); }
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public bool loop;
		bool playing;
		float startedAt;
		// The host listens here to print the music that starts.
		public static Action<AudioSource> Played;

		public bool isPlaying {
			get { return playing && (loop || clip == null || Time.realtimeSinceStartup - startedAt < clip.length / pitch); }
		}
		public void Play() {
			playing = true;
			startedAt = Time.realtimeSinceStartup;
			if (Played != null) Played(this);
		}
		public void Stop() { playing = false; }
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object {
		public float length;
		public bool loop;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	// Plays its clips by name: the first once the object starts; each event calls its method by
	// name on this object, as Unity's animation events do.
	public class Animator : Behaviour {
		public List<AnimationClip> clips = new List<AnimationClip>();
		AnimationClip current;
		float clipTime;
		bool begun, fresh;

		public string currentClip { get { return current == null ? null : current.name; } }

		public void Play(string stateName) {
			begun = true;
			AnimationClip c = clips.Find(a => a.name == stateName);
			if (c == null) return;
			current = c;
			clipTime = 0;
			fresh = true;
		}

		/// <summary>
		/// Starts the clip named like the trigger at once, unlike Unity, which sets a parameter
		/// that the controller's transitions then consume.
		/// </summary>
		public void SetTrigger(string name) { Play(name); }

		internal override void Tick(bool fixedStep) {
			if (fixedStep) return;
			if (!begun && clips.Count > 0) Play(clips[0].name);
			if (current == null) return;
			AnimationClip c = current;
			float from = clipTime, to = clipTime + Time.deltaTime;
			bool first = fresh;
			fresh = false;
			if (to == from && !first) return;
			bool wraps = c.loop && c.length > 0 && to >= c.length;
			clipTime = wraps ? to - c.length : Math.Min(to, c.length);
			Fire(c, from, Math.Min(to, c.length), first);
			if (wraps) Fire(c, 0, clipTime, true);
		}

		void Fire(AnimationClip c, float from, float to, bool withStart) {
			foreach (AnimationEvent e in c.events)
				if ((e.time > from || (withStart && e.time == from)) && e.time <= to && current == c) gameObject.SendMessage(e.functionName);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		Rect rect;
		bool rectSet;

		public static Camera main {
			get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
		}

		public Rect pixelRect {
			get { return rectSet ? rect : new Rect(0, 0, Screen.width, Screen.height); }
			set { rect = value; rectSet = true; }
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = 2 * l.z * Tan;
			return new Vector3(0.5f + l.x / (h * Aspect), 0.5f + l.y / h, l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			float h = 2 * position.z * Tan;
			return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * h * Aspect, (position.y - 0.5f) * h, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; name = source.name; }
	}

	public class Renderer : Component {
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	// A box of size, centred on its transform and scaled with it (rotation left out).
	public class Collider : Component {
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }
		Vector3 Half {
			get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}

		internal bool Overlaps(Collider o) {
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		// Where the ray enters the box, or -1; a ray that starts inside does not hit it.
		internal float Enter(Vector3 origin, Vector3 dir) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			Vector3 mn = Min, mx = Max;
			float[] lo = { mn.x, mn.y, mn.z }, hi = { mx.x, mx.y, mx.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > 0 && near <= far ? near : -1;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) {
					Collider col = c as Collider;
					if (col == null) continue;
					float t = col.Enter(origin, dir);
					if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
						hitInfo = new RaycastHit { point = origin + dir * t, distance = t, collider = col };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;

		// A push away from the point, weaker with distance and none beyond the radius, lifted by
		// moving the point down by upwardsModifier; applied over one fixed step.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			if (isKinematic) return;
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 away = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			velocity += away * (explosionForce * (1 - distance / explosionRadius) / mass * Time.fixedDeltaTime);
		}

		/// <summary>
		/// Only gravity and velocity move the body, and nothing stops it at colliders, unlike
		/// Unity's physics, which resolves collisions.
		/// </summary>
		internal override void Tick(bool fixedStep) {
			if (!fixedStep || isKinematic) return;
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	// Walks straight to its destination, its speed growing by acceleration per second up to speed.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float acceleration = 8;
		public Vector3 destination;
		bool hasPath;
		float current;

		public bool SetDestination(Vector3 target) {
			destination = target;
			hasPath = true;
			// Any target is accepted, whereas Unity returns false when the agent cannot request a
			// path, as when it is off the navmesh.
			return true;
		}

		internal override void Tick(bool fixedStep) {
			if (fixedStep || !hasPath) return;
			current = Math.Min(speed, current + acceleration * Time.deltaTime);
			Vector3 way = destination - transform.position;
			float step = current * Time.deltaTime;
			if (way.magnitude <= step) { transform.position = destination; hasPath = false; current = 0; }
			else transform.position += way.normalized * step;
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
