// Stand-in for the core of the Unity 4 engine (UnityEngine): objects, components, messages by
// name, coroutines, Instantiate/Destroy and the frame loop that a host drives. Written from how
// src/ calls it; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { if (!Dead(obj)) Engine.doomed.Add(obj); }
		/// <summary>
		/// For a child object this keeps the whole root here; Unity applies DontDestroyOnLoad only
		/// to root objects and warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keep = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("GameObject") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && Engine.Live(this)) Engine.Propagate(this, value);
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && Engine.Live(this) && activeInHierarchy) Engine.Wake(m);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A message that no component handles is dropped silently here; Unity's default,
		/// RequireReceiver, logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value);
		}

		/// <summary>
		/// The name is matched whole here, whereas Unity's Find treats a name with slashes as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		// The engine's own per-frame work for its built-in components (Animator, NavMeshAgent, Rigidbody).
		internal virtual void Tick(bool fixedStep) { }
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && Engine.Live(gameObject)) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because " + name + " is inactive");
				return null;
			}
			Engine.Routine r = new Engine.Routine { owner = this, e = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time) {
			Engine.routines.Add(new Engine.Routine { owner = this, invoke = methodName, at = Time.time + time, frame = Engine.frame });
		}

		public void CancelInvoke() {
			foreach (Engine.Routine r in Engine.routines) if (r.owner == (object)this && r.invoke != null) r.dead = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// What the host uses to run the engine: scenes by name, frames, output, and a fresh start.
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator e;
			public string invoke;
			public float at;
			public int frame;
			public bool dead;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frame;
		static bool loading;
		static string pending;
		static int pendingFrame;
		static float fixedTime;
		static List<string> sceneNames = new List<string>();
		static List<Action> builders = new List<Action>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Every line the engine and the scripts print, also written to the console.
		public static List<string> Output = new List<string>();
		public static int Errors;
		public static bool Quit;

		public static void Print(string line) {
			Output.Add(line);
			Console.WriteLine(line);
		}

		public static void Reset() {
			objects.Clear(); doomed.Clear(); routines.Clear(); touching.Clear(); Output.Clear();
			sceneNames.Clear(); builders.Clear();
			frame = 0; Errors = 0; Quit = false; pending = null; fixedTime = 0;
			Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0; Time.deltaTime = 0;
			Input.Clear(); PlayerPrefs.DeleteAll(); Random.seed = 0;
			Application.loadedLevel = -1; Application.platform = Application.HostPlatform();
			Screen.showCursor = true; Screen.lockCursor = false;
			Social.Active = null;
			EasyTouch.Clear(); EasyButton.Clear(); iTweenPath.paths.Clear();
		}

		public static void Register(string scene, Action build) {
			sceneNames.Add(scene);
			builders.Add(build);
		}

		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index; }

		internal static void LoadLater(string scene, int frames) {
			pending = scene;
			pendingFrame = frame + frames;
		}

		// Loads a scene at once: every object not kept by DontDestroyOnLoad goes, then the host builds it.
		public static void Load(string scene) {
			pending = null;
			Print("scene " + scene);
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.transform.root.gameObject.keep) Kill(g);
			int index = sceneNames.IndexOf(scene);
			Application.loadedLevel = index;
			Application.loadedLevelName = scene;
			loading = true;
			try {
				if (index >= 0) builders[index]();
				else Print("no scene named " + scene + ": the scene is empty");
			} finally { loading = false; }
			foreach (GameObject g in objects.ToArray()) if (g.activeInHierarchy) Awaken(g);
		}

		// Keeps an object (and its children) out of the scene, as a prefab that Instantiate copies.
		public static GameObject Prefab(GameObject g) {
			foreach (GameObject o in Tree(g)) { o.prefab = true; objects.Remove(o); }
			return g;
		}

		internal static bool Live(GameObject g) { return !loading && !g.prefab && !g.destroyed; }

		static List<GameObject> Tree(GameObject g) {
			List<GameObject> all = new List<GameObject> { g };
			foreach (Transform c in g.transform.children) all.AddRange(Tree(c.gameObject));
			return all;
		}

		static void Awaken(GameObject g) {
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Wake((MonoBehaviour)c);
		}

		internal static void Wake(MonoBehaviour m) {
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
			if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null);
		}

		internal static void Propagate(GameObject g, bool on) {
			foreach (Component c in g.components.ToArray()) {
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MonoBehaviour m = (MonoBehaviour)c;
				if (on) Wake(m);
				else if (m.enabled) Call(m, "OnDisable", null);
			}
			if (!on) foreach (Routine r in routines) if (r.e != null && r.owner.gameObject == (object)g) r.dead = true;
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.active) Propagate(t.gameObject, on);
		}

		static MethodInfo Method(Type type, string name, bool withArg) {
			(Type, string, bool) key = (type, name, withArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == (withArg ? 1 : 0))) found = m;
			methods[key] = found;
			return found;
		}

		// Calls a method by name, as Unity's messages do; an exception is printed and the frame goes on.
		internal static object Call(Component c, string name, object arg) {
			MethodInfo m = Method(c.GetType(), name, arg != null);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1) args = new[] { arg is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
			try {
				object result = m.Invoke(c, args);
				if (name == "Start" && result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
				return result;
			} catch (TargetInvocationException ex) {
				Report(ex.InnerException, c.GetType().Name + "." + name);
				return null;
			}
		}

		static void Report(Exception ex, string where) {
			Errors++;
			string at = (ex.StackTrace ?? "").Split('\n')[0].Trim();
			Print("Exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message + " " + at);
		}

		internal static void Step(Routine r) {
			try {
				if (!r.e.MoveNext()) { r.dead = true; return; }
			} catch (Exception ex) {
				r.dead = true;
				Report(ex, r.owner.GetType().Name + " coroutine");
				return;
			}
			r.frame = frame;
			WaitForSeconds w = r.e.Current as WaitForSeconds;
			r.at = w != null ? Time.time + w.seconds : 0;
		}

		// Runs one frame of the given length: Start, fixed steps, Update, coroutines, LateUpdate, then
		// the removals and the scene load that the frame asked for.
		public static void Frame(float seconds) {
			frame++;
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			fixedTime += Time.deltaTime;
			float delta = Time.deltaTime;
			// Fixed steps are not capped here, while Unity limits them per frame by
			// Time.maximumDeltaTime.
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate", true);
				Triggers();
				StartPending();
			}
			Time.deltaTime = delta;
			Broadcast("Update", false);
			foreach (Routine r in routines.ToArray()) {
				if (r.dead || r.owner.destroyed) { r.dead = true; continue; }
				if (frame <= r.frame || Time.time < r.at - 1e-5f) continue;
				if (r.invoke != null) { r.dead = true; Call(r.owner, r.invoke, null); }
				else if (r.owner.gameObject.activeInHierarchy) Step(r);
			}
			routines.RemoveAll(r => r.dead);
			Broadcast("LateUpdate", false);
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (pending != null && frame >= pendingFrame) Load(pending);
		}

		static void StartPending() {
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !((MonoBehaviour)c).started && ((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled && g.activeInHierarchy && !c.destroyed) {
						((MonoBehaviour)c).started = true;
						Call(c, "Start", null);
					}
		}

		static void Broadcast(string message, bool fixedStep) {
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray()) {
					if (c.destroyed || !g.activeInHierarchy) continue;
					if (c is MonoBehaviour) { if (((MonoBehaviour)c).enabled && ((MonoBehaviour)c).started) Call(c, message, null); }
					else if (message != "LateUpdate" && (!(c is Behaviour) || ((Behaviour)c).enabled)) c.Tick(fixedStep);
				}
		}

		// OnTriggerEnter goes to both objects the first fixed step a collider overlaps a trigger.
		static void Triggers() {
			// Here no Rigidbody is needed and only OnTriggerEnter is sent. Unity raises trigger
			// events only when one of the pair has a Rigidbody, and it also sends OnTriggerStay
			// and OnTriggerExit.
			List<Collider> live = new List<Collider>();
			foreach (GameObject g in objects) if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Collider) live.Add((Collider)c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in live) {
				if (!a.isTrigger) continue;
				foreach (Collider b in live) {
					if (a == b || b.gameObject == a.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					if (!b.isTrigger) b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null) {
				Component c = (Component)o;
				// Destroying a Transform does nothing here, silently, where Unity logs an error.
				if (c is Transform) return;
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable", null);
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (g.activeInHierarchy && !g.prefab) Propagate(g, false);
			foreach (GameObject t in Tree(g)) {
				foreach (Component c in t.components.ToArray()) {
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
					c.destroyed = true;
				}
				t.destroyed = true;
				objects.Remove(t);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		// Instantiate: copies the hierarchy with its public and [SerializeField] fields; references
		// into the copied hierarchy point at the copy's own parts.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.localPosition = position.Value;
				copy.transform.localRotation = rotation;
			} else {
				copy.transform.localPosition = source.transform.position;
				copy.transform.localRotation = source.transform.rotation;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (!loading && copy.activeInHierarchy) foreach (GameObject g in Tree(copy)) if (g.activeInHierarchy) Awaken(g);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			g.active = source.active;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			if (from is Behaviour) ((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!(from is MonoBehaviour) || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Material material = value as Material;
			// Each Material field gets its own new Material in the copy here, whereas Unity's
			// Instantiate keeps the reference to the same material.
			if (material != null) return new Material(material);
			Object o = value as Object;
			if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = value as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) {
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			// Lists, and arrays of non-Object values, are shared between the original and the copy
			// here; Unity's Instantiate gives the copy its own serialized lists and arrays.
			return value;
		}
	}
}
