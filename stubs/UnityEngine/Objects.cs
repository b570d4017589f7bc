// Stand-in for the Unity engine (UnityEngine): objects, components and the placeholders of art and
// sound. Nothing is drawn or heard; components keep the values set on them. The messages and the
// clock are the host's (Host.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) { return aNull && bNull; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.Remove(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (original == null) { throw new ArgumentException("The Object you want to instantiate is null."); }
			// This casts to GameObject, so passing a component throws an InvalidCastException,
			// unlike Unity, which copies the component's object and returns the copied component;
			// the rotation is ignored.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			Host.Wake(copy);
			return copy;
		}
		public static T FindObjectOfType<T>() where T : Object {
			foreach (Component c in Host.SceneComponents(typeof(T))) { return c as T; }
			return null;
		}
		public static Object[] FindObjectsOfType(Type type) {
			List<Component> found = Host.SceneComponents(type);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) { result.SetValue(found[i], i); }
			return (Object[])result;
		}
		internal Object Clone() { return (Object)MemberwiseClone(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) { Host.Awaken((MonoBehaviour)(object)c); }
			return c;
		}
		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) { return (T)(object)c; }
			}
			return default(T);
		}
		public void SetActive(bool value) {
			if (value == activeSelf) { return; }
			if (!value) { Host.Disable(this); }
			activeSelf = value;
			if (value) { Host.Wake(this); }
		}
		public static GameObject Find(string name) {
			foreach (GameObject go in Host.objects.ToArray()) {
				if (go.name == name && go.activeInHierarchy) { return go; }
			}
			return null;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components) {
				if (c is Transform) { continue; }
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) { ((MonoBehaviour)clone).awake = ((MonoBehaviour)clone).started = false; }
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) { child.gameObject.Copy(copy.transform); }
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position, scale = lossyScale;
				if (parentTransform != null) { parentTransform.children.Remove(this); }
				parentTransform = value;
				if (value != null) { value.children.Add(this); }
				position = world;
				localScale = Divide(scale, value == null ? Vector3.one : value.lossyScale);
			}
		}
		/// <summary>
		/// The parent's position plus the local position scaled by the parent's world scale;
		/// rotation is left out.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale); }
		}
		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		/// <summary>
		/// This is always the identity, whatever eulerAngles holds, while Unity's rotation follows
		/// the Euler angles.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.identity; } }
		public int childCount { get { return children.Count; } }

		public void Rotate(Vector3 eulers, Space relativeTo) { eulerAngles = angles + eulers; }
		/// <summary>
		/// Only direct children whose name matches exactly are searched; Unity also takes a path
		/// such as a/b down several levels.
		/// </summary>
		public Transform Find(string name) {
			foreach (Transform child in children) {
				if (child.name == name) { return child; }
			}
			return null;
		}
		public Transform GetChild(int index) { return children[index]; }

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(Divide(a.x, b.x), Divide(a.y, b.y), Divide(a.z, b.z)); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) { return; }
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awake && gameObject.activeInHierarchy) { Host.Send(mb, value ? "OnEnable" : "OnDisable"); }
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Collider2D : Behaviour {
		/// <summary>
		/// The box is 1 by 1 before scaling, and 2D, so its depth is zero.
		/// </summary>
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
			}
		}
		/// <summary>
		/// Whether the point lies in the box, whatever its depth.
		/// </summary>
		public bool OverlapPoint(Vector2 point) { return bounds.Contains(new Vector3(point.x, point.y, transform.position.z)); }
	}
	public class BoxCollider2D : Collider2D { }

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class ParticleRenderer : Renderer { }
	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying then stays true, since nothing plays, while in Unity it turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The fixed screen, in pixels, that the pointer moves on.
		/// </summary>
		public const float ScreenWidth = 800, ScreenHeight = 480;
		public float orthographicSize = 5;

		/// <summary>
		/// The first enabled camera is taken, with no check of the MainCamera tag that Unity
		/// requires.
		/// </summary>
		public static Camera main {
			get {
				foreach (Component c in Host.SceneComponents(typeof(Camera))) {
					if (((Camera)c).enabled) { return (Camera)c; }
				}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = 2 * orthographicSize / ScreenHeight;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - ScreenWidth / 2) * unit, c.y + (p.y - ScreenHeight / 2) * unit, c.z + p.z);
		}
		internal Vector3 WorldToScreenPoint(Vector3 p) {
			float unit = 2 * orthographicSize / ScreenHeight;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + ScreenWidth / 2, (p.y - c.y) / unit + ScreenHeight / 2, 0);
		}
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = string.Empty;
	}
}
