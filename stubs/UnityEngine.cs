// Stand-in for the Unity engine's core (Object, GameObject, Component, MonoBehaviour, Transform,
// coroutines, Time, Application), which can't be had here. It runs the game's scripts as the engine
// would: messages by name, a fixed frame step that the host calls, scenes that the host registers.
// It prints one line when a scene loads and when a URL opens: it stands in for the screen and the browser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		/// <summary>A copy of the object and its children, named NAME(Clone), running in the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Copy(source.name + "(Clone)", null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Refresh(copy.GetComponentsInChildren<Component>(true));
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		/// <summary>Removes the object at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object obj, float t = 0f) {
			if (obj) { Host.doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.keep = true;
		}

		// Null and destroyed objects are false, and equal to null.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool aNull = !a, bNull = !b; return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep, prefab;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>Active itself, and every parent active too.</summary>
		internal bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; Host.Refresh(GetComponentsInChildren<Component>(true)); }
		}

		public void SetActiveRecursively(bool state) {
			Component[] all = GetComponentsInChildren<Component>(true);
			foreach (Component c in all) { c.gameObject.activeSelf = state; }
			Host.Refresh(all);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Host.Refresh(new Component[] { component });
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy) {
				found.AddRange(components.OfType<T>().Where(c => !c.destroyed));
			}
			foreach (Transform child in transform.children) { found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive)); }
			return found.ToArray();
		}

		/// <summary>Calls the method of that name on every script of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null) {
			// A message that no component handles is silently dropped, whereas Unity's default
			// SendMessageOptions.RequireReceiver logs an error.
			foreach (Component c in components.ToArray()) {
				if (value == null) { Host.Send(c, methodName); } else { Host.Send(c, methodName, value); }
			}
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// An undefined tag simply finds nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Objects.Where(go => go.tag == tag).ToArray(); }

		internal GameObject Copy(string copyName, Transform parent) {
			GameObject copy = new GameObject(copyName) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1).Where(c => !c.destroyed)) {
				Component k = c.Clone();
				k.gameObject = copy;
				Behaviour b = k as Behaviour;
				if (b != null) { b.awoken = b.live = b.started = false; }
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children) { child.gameObject.Copy(child.name, copy.transform); }
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		bool mEnabled = true;
		internal bool awoken, live, started;

		public bool enabled {
			get { return mEnabled; }
			set { mEnabled = value; Host.Refresh(new Component[] { this }); }
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine to its first yield now, and on from there as its yields say.</summary>
		public void StartCoroutine(IEnumerator routine) {
			// Nothing is returned here, whereas Unity returns a Coroutine that can be yielded or
			// stopped.
			Coroutine c = new Coroutine { routine = routine, owner = this };
			if (c.Advance()) { Host.coroutines.Add(c); }
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {
	}

	class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal double wakeTime;
		internal int frame;

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		internal bool Advance() {
			try {
				if (!routine.MoveNext()) { return false; }
			} catch (Exception e) {
				Host.Report(owner, "coroutine", e);
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the
			// coroutine pass of the next frame, whereas Unity resumes WaitForEndOfFrame at the end
			// of the same frame.
			wakeTime = Time.now + (wait != null ? wait.seconds : 0f);
			frame = Host.frame;
			return true;
		}
	}

	public class Transform : Component {
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform newParent) {
			if (mParent != null) { mParent.children.Remove(this); }
			mParent = newParent;
			if (newParent != null) { newParent.children.Add(this); }
		}

		internal Transform root { get { return mParent == null ? this : mParent.root; } }

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }

		internal Vector3 TransformPoint(Vector3 p) {
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return mParent == null ? q : mParent.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 q = Quaternion.Inverse(localRotation) * ((mParent == null ? p : mParent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly this long, whereas Unity's deltaTime follows the real frame
		/// time.
		/// </summary>
		internal const float step = 0.02f;
		internal static double now;
		internal static float unscaledDeltaTime;

		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static float time { get { return (float)now; } }

		internal static void Advance() {
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			now += deltaTime;
			smoothDeltaTime = smoothDeltaTime == 0f ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static float GetStreamProgressForLevel(string name) { return Host.scenes.ContainsKey(name) ? 1f : 0f; }

		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	/// <summary>
	/// The stand-in's own calls, for the host program that plays the engine's part: it registers the
	/// scenes, clicks the mouse and steps the frames.
	/// </summary>
	public static class Host {
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		internal static int frame;
		static bool building;

		/// <summary>A scene is built by its build call, as a scene file would set it up.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Takes the object out of the scene: a prefab, which only its copies run.</summary>
		public static void MakePrefab(GameObject go) {
			foreach (Component t in go.GetComponentsInChildren<Transform>(true)) {
				t.gameObject.prefab = true;
				objects.Remove(t.gameObject);
			}
		}

		/// <summary>The active objects of the scene, parents before children.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(go => go.activeInHierarchy).ToList(); } }

		/// <summary>The left mouse button goes down at screen pixel x, y for the next frame.</summary>
		public static void Click(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.buttonDown = true;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Time.step); i > 0; i--) { Step(); }
		}

		/// <summary>One frame: Start, FixedUpdate (not while time stands), Update, coroutines, destroys, scene load.</summary>
		public static void Step() {
			frame++;
			Time.Advance();
			foreach (Behaviour b in Live()) {
				if (!b.live || b.started) { continue; }
				b.started = true;
				IEnumerator routine = Send(b, "Start") as IEnumerator;
				if (routine != null) { ((MonoBehaviour)b).StartCoroutine(routine); }
			}
			// FixedUpdate runs once per Step here; Unity runs it at its own fixed rate, zero or
			// more times a frame.
			if (Time.timeScale > 0f) { Message("FixedUpdate"); }
			Message("Update");
			Input.buttonDown = false;
			foreach (Coroutine c in coroutines.ToArray()) {
				// A coroutine ends here only when its owner is destroyed or its routine finishes,
				// so it keeps running while its object is inactive; Unity stops a script's
				// coroutines when its object is deactivated.
				if (!c.owner) { coroutines.Remove(c); }
				else if (c.frame < frame && Time.now >= c.wakeTime - 1e-6 && !c.Advance()) { coroutines.Remove(c); }
			}
			foreach (KeyValuePair<Object, double> d in doomed.ToArray()) {
				if (Time.now >= d.Value - 1e-6) {
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Removes every object, kept ones too, and sets time going again: a new start.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) { DestroyNow(go); }
			coroutines.Clear();
			doomed.Clear();
			pendingLevel = null;
			Time.timeScale = 1f;
		}

		static void Load(string name) {
			if (!scenes.ContainsKey(name)) {
				Console.WriteLine("scene " + name + " couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (!go.transform.root.gameObject.keep) { DestroyNow(go); }
			}
			Application.loadedLevelName = name;
			Console.WriteLine("scene " + name);
			int first = objects.Count;
			building = true;
			try { scenes[name](); } finally { building = false; }
			Refresh(objects.Skip(first).SelectMany(go => go.components).ToArray());
		}

		static List<Behaviour> Live() { return objects.SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.live).ToList(); }

		static void Message(string message) {
			foreach (Behaviour b in Live()) {
				if (b.live && b.started) { Send(b, message); }
			}
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to the scripts whose state has changed.</summary>
		internal static void Refresh(IEnumerable<Component> changed) {
			if (building) { return; }
			foreach (Behaviour b in changed.OfType<Behaviour>().ToArray()) {
				if (b.gameObject.prefab) { continue; }
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Send(b, "Awake");
				}
				bool live = b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
				if (live != b.live) {
					b.live = live;
					Send(b, live ? "OnEnable" : "OnDisable");
				}
			}
		}

		static void DestroyNow(Object obj) {
			if (obj.destroyed) { return; }
			GameObject go = obj as GameObject;
			Component[] gone = go != null ? go.GetComponentsInChildren<Component>(true) : new[] { (Component)obj };
			if (go != null) {
				foreach (Component t in gone.OfType<Transform>()) {
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				go.transform.Attach(null);
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			foreach (Component c in gone) { c.destroyed = true; }
			Refresh(gone);
			foreach (Behaviour b in gone.OfType<Behaviour>().Where(b => b.awoken)) { Send(b, "OnDestroy"); }
		}

		/// <summary>Calls a script's method by name, as the engine sends its messages; errors are logged.</summary>
		internal static object Send(Component target, string message, params object[] args) {
			string key = target.GetType().FullName + "." + message + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = target.GetType(); method == null && t != typeof(Component); t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) { return null; }
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(target, message, e.InnerException);
				return null;
			}
		}

		internal static void Report(Component target, string message, Exception e) {
			Console.Error.WriteLine("error in " + target.GetType().Name + "." + message + " on " + target.name + ": " + e);
		}
	}
}
