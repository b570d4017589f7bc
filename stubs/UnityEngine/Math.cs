// Stand-in for the Unity engine (UnityEngine): the value types, Mathf, Random, Time and Debug that src/ calls.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
	}

	/// <summary>
	/// An axis-aligned box; Contains takes its edges as inside.
	/// </summary>
	public struct Bounds {
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public bool Contains(Vector3 p) {
			return System.Math.Abs(p.x - center.x) <= extents.x && System.Math.Abs(p.y - center.y) <= extents.y
				&& System.Math.Abs(p.z - center.z) <= extents.z;
		}
	}

	public enum Space { World }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
		public static float Max(float a, float b) { return a > b ? a : b; }
	}

	public static class Random {
		internal static System.Random generator = new System.Random();
		/// <summary>
		/// NextDouble never gives 1, so value and Range never reach their upper ends, while Unity's
		/// can.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	public static class Time {
		/// <summary>
		/// This is always one sixtieth of a second, the host's fixed step, while Unity gives the
		/// time the last frame took.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
