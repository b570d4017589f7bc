// Stand-in for the Unity player: the host that example/ and tests/ drive in its place. It builds a
// scene, runs frames on a fixed clock, sends the engine's messages, and plays the pointer and the
// back key. Not Unity's API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		class Call { public MonoBehaviour target; public string method; public double due; }
		class Removal { public Object target; public double due; }

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Call> calls = new List<Call>();
		static List<Removal> removals = new List<Removal>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static bool building;
		static long frame;
		internal static string scene, sceneToLoad;
		internal static bool mouseDown, mouseUp, backKey;
		internal static Vector3 pointer, pointerBefore;
		static bool pressing, releasing, holding;
		static GameObject pressed;

		public static RuntimePlatform Platform;
		/// <summary>
		/// The file that PlayerPrefs.Save writes and Start reads back; none keeps them in memory only.
		/// </summary>
		public static string PrefsFile;
		/// <summary>
		/// The phone's pictures folder, where the gallery saves screenshots.
		/// </summary>
		public static string PicturesFolder = System.IO.Path.GetTempPath();
		public static bool Quit;

		internal static double time { get { return frame / 60.0; } }

		/// <summary>
		/// Starts from nothing in the named scene and builds it: objects made now get Awake and
		/// OnEnable when the first frame runs, as when Unity opens a scene.
		/// </summary>
		public static void Start(string sceneName) {
			foreach (GameObject go in objects.ToArray()) { Remove(go); }
			objects.Clear();
			calls.Clear();
			removals.Clear();
			touching.Clear();
			frame = 0;
			scene = sceneName;
			sceneToLoad = null;
			building = true;
			Quit = pressing = releasing = holding = false;
			pressed = null;
			pointer = pointerBefore = Vector3.zero;
			Platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.Load();
			ChartboostSDK.Chartboost.Reset();
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
		}

		/// <summary>
		/// An object made outside the scene, as a prefab: nothing finds it or sends it messages
		/// until Instantiate makes a copy.
		/// </summary>
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !Quit; i--) { Frame(); }
		}

		public static void Press(GameObject target) {
			pointer = pointerBefore = ScreenPoint(target.transform.position);
			pressed = target;
			pressing = true;
			Frame();
		}
		public static void Move(Vector3 worldPoint) { pointer = ScreenPoint(worldPoint); }
		public static void Release() {
			releasing = true;
			Frame();
		}
		public static void Tap(GameObject target) {
			Press(target);
			Release();
		}
		/// <summary>
		/// Presses on the object, moves the pointer to the point, holds it there for the time given
		/// and releases.
		/// </summary>
		public static void Drag(GameObject target, Vector3 worldPoint, float hold) {
			Press(target);
			Move(worldPoint);
			Run(hold);
			Release();
		}
		public static void Back() {
			backKey = true;
			Frame();
		}

		static Vector3 ScreenPoint(Vector3 world) {
			Camera cam = Camera.main;
			return cam == null ? Vector3.zero : cam.WorldToScreenPoint(world);
		}

		static void Frame() {
			if (building) {
				building = false;
				foreach (GameObject go in objects.ToArray()) {
					if (go.transform.parent == null) { Wake(go); }
				}
			}
			frame++;
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.enabled && !mb.started) {
					mb.started = true;
					Send(mb, "Start");
				}
			}
			Pointer();
			Triggers();
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.enabled && mb.started && !mb.destroyed) { Send(mb, "Update"); }
			}
			for (Call due = NextCall(); due != null; due = NextCall()) {
				calls.Remove(due);
				Send(due.target, due.method);
			}
			foreach (Removal r in removals.ToArray()) {
				if (r.due <= time + 1e-9) {
					removals.Remove(r);
					Remove(r.target);
				}
			}
			if (sceneToLoad != null) {
				foreach (GameObject go in objects.ToArray()) {
					if (go.transform.parent == null && !go.kept && !go.prefab) { Remove(go); }
				}
				scene = sceneToLoad;
				sceneToLoad = null;
				building = true;
			}
			pointerBefore = pointer;
			mouseDown = mouseUp = backKey = false;
		}

		static void Pointer() {
			if (pressing) {
				pressing = false;
				mouseDown = holding = true;
				BoxCollider2D box = pressed.GetComponent<BoxCollider2D>();
				if (!pressed.activeInHierarchy || box == null || !box.enabled) { pressed = null; }
				if (pressed != null) { SendAll(pressed, "OnMouseDown"); }
			} else if (releasing) {
				releasing = holding = false;
				mouseUp = true;
				if (pressed != null) { SendAll(pressed, "OnMouseUp"); }
				pressed = null;
			} else if (holding && pressed != null) {
				SendAll(pressed, "OnMouseDrag");
			}
		}

		/// <summary>
		/// Two active objects whose enabled box colliders overlap both get OnTriggerEnter2D when the
		/// overlap starts and OnTriggerExit2D when it ends.
		/// </summary>
		static void Triggers() {
			List<Collider2D> boxes = new List<Collider2D>();
			foreach (Component c in SceneComponents(typeof(BoxCollider2D))) {
				if (((Collider2D)c).enabled) { boxes.Add((Collider2D)c); }
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i].bounds, boxes[j].bounds)) {
						now.Add((boxes[i], boxes[j]));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				if (!touching.Contains((a, b))) {
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching) {
				if (!now.Contains((a, b))) {
					SendAll(a.gameObject, "OnTriggerExit2D", b);
					SendAll(b.gameObject, "OnTriggerExit2D", a);
				}
			}
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b) {
			return Math.Abs(a.center.x - b.center.x) < a.extents.x + b.extents.x
				&& Math.Abs(a.center.y - b.center.y) < a.extents.y + b.extents.y;
		}

		static Call NextCall() {
			Call next = null;
			foreach (Call c in calls) {
				if (c.due <= time + 1e-9 && (next == null || c.due < next.due)) { next = c; }
			}
			return next;
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay) {
			calls.Add(new Call { target = target, method = method, due = time + delay });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method) {
			calls.RemoveAll(c => ReferenceEquals(c.target, target) && c.method == method);
		}

		internal static void Destroy(Object target, float delay) {
			if (target == null) { return; }
			removals.Add(new Removal { target = target, due = time + delay });
		}

		internal static void Remove(Object target) {
			if (target == null) { return; }
			GameObject go = target as GameObject;
			if (go == null) {
				Component c = (Component)target;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awake && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy) {
					Send((MonoBehaviour)c, "OnDisable");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				calls.RemoveAll(call => ReferenceEquals(call.target, c));
				return;
			}
			if (go.activeInHierarchy) { Disable(go); }
			foreach (Transform child in go.transform.children.ToArray()) { Remove(child.gameObject); }
			if (go.transform.parent != null) { go.transform.parent.children.Remove(go.transform); }
			foreach (Component c in go.components) { c.destroyed = true; }
			go.destroyed = true;
			objects.Remove(go);
			calls.RemoveAll(call => ReferenceEquals(call.target.gameObject, go));
			touching.RemoveWhere(pair => ReferenceEquals(pair.Item1.gameObject, go) || ReferenceEquals(pair.Item2.gameObject, go));
		}

		/// <summary>
		/// Awake, then OnEnable, for each script of the object and its children that is active and
		/// has not woken yet.
		/// </summary>
		internal static void Wake(GameObject go) {
			if (!go.activeInHierarchy) { return; }
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) { continue; }
				if (!mb.awake) { Awaken(mb); } else if (mb.enabled) { Send(mb, "OnEnable"); }
			}
			foreach (Transform child in go.transform.children.ToArray()) { Wake(child.gameObject); }
		}
		internal static void Awaken(MonoBehaviour mb) {
			if (building || mb.awake) { return; }
			mb.awake = true;
			Send(mb, "Awake");
			if (mb.enabled && !mb.destroyed) { Send(mb, "OnEnable"); }
		}
		internal static void Disable(GameObject go) {
			if (!go.activeInHierarchy) { return; }
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awake && mb.enabled) { Send(mb, "OnDisable"); }
			}
			foreach (Transform child in go.transform.children.ToArray()) { Disable(child.gameObject); }
		}

		/// <summary>
		/// The components of that type on active objects of the scene, the earliest made first.
		/// </summary>
		internal static List<Component> SceneComponents(Type type) {
			List<Component> found = new List<Component>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c) && !c.destroyed) { found.Add(c); }
				}
			}
			return found;
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in SceneComponents(typeof(MonoBehaviour))) { list.Add((MonoBehaviour)c); }
			return list;
		}

		static void SendAll(GameObject go, string message, params object[] args) {
			if (!go.activeInHierarchy) { return; }
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) { Send((MonoBehaviour)c, message, args); }
			}
		}

		/// <summary>
		/// Calls the script's method of that name, private or not, if it has one. As in Unity, an
		/// exception is logged and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour mb, string message, params object[] args) {
			MethodInfo m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || mb.destroyed) { return; }
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
