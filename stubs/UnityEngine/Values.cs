// Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Color, Rect, Mathf and Random.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (length <= maxDistanceDelta || length == 0) return target;
			return current + d * (maxDistanceDelta / length);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 size { get { return new Vector2(width, height); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static int Abs(int i) { return System.Math.Abs(i); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static int Min(params int[] values) { return System.Linq.Enumerable.Min(values); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Abs(target - current) <= maxDelta) return target;
			return current + System.Math.Sign(target - current) * maxDelta;
		}

		public static float PingPong(float t, float length)
		{
			float m = t % (2 * length);
			if (m < 0) m += 2 * length;
			return length - Abs(m - length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// Seeding gives the sequence of .NET's System.Random, so a seed yields different numbers
		/// here than the same seed does in Unity.
		/// </summary>
		public static void InitState(int seed) { random = new System.Random(seed); }

		// The maximum is left out for whole numbers and kept for floats, as in Unity.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + random.Next(0, 1 << 24) / (float)((1 << 24) - 1) * (max - min); }
	}
}
