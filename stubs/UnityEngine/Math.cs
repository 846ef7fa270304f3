// Stand-in for Unity's value types and maths: Vector3, Vector2, Quaternion, Color, Rect, Bounds, Mathf, Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return LerpUnclamped (a, b, Mathf.Clamp01 (t)); }

		// Turns the direction and blends the length, as Unity's spherical interpolation does.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			float la = a.magnitude, lb = b.magnitude;
			if (la < 1e-5f || lb < 1e-5f)
				return Lerp (a, b, t);
			Vector3 na = a / la, nb = b / lb;
			float angle = (float)Math.Acos (Mathf.Clamp (Dot (na, nb), -1f, 1f));
			float length = la + (lb - la) * t;
			if (angle < 1e-4f)
				return Lerp (na, nb, t).normalized * length;
			float s = (float)Math.Sin (angle);
			Vector3 dir = na * (float)(Math.Sin ((1 - t) * angle) / s) + nb * (float)(Math.Sin (t * angle) / s);
			return dir * length;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2f;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad * 0.5f;
			Vector3 n = axis.normalized * (float)Math.Sin (half);
			return new Quaternion (n.x, n.y, n.z, (float)Math.Cos (half));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (y * z - x * w);
				float m02 = 2f * (x * z + y * w), m22 = 1f - 2f * (x * x + y * y);
				float m10 = 2f * (x * y + z * w), m11 = 1f - 2f * (x * x + z * z);
				float ex = (float)Math.Asin (Mathf.Clamp (-m12, -1f, 1f));
				float ey, ez;
				if (Math.Abs (m12) < 0.9999f)
				{
					ey = (float)Math.Atan2 (m02, m22);
					ez = (float)Math.Atan2 (m10, m11);
				}
				else
				{
					float m00 = 1f - 2f * (y * y + z * z), m20 = 2f * (x * z - y * w);
					ey = (float)Math.Atan2 (-m20, m00);
					ez = 0f;
				}
				return new Vector3 (Mathf.Repeat (ex * Mathf.Rad2Deg, 360f), Mathf.Repeat (ey * Mathf.Rad2Deg, 360f), Mathf.Repeat (ez * Mathf.Rad2Deg, 360f));
			}
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (upwards, f).normalized;
			if (r == Vector3.zero)
				r = Vector3.right;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt (trace + 1f) * 2f;
				q = new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt (1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion (0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			else if (u.y > f.z)
			{
				float s = (float)Math.Sqrt (1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion ((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			else
			{
				float s = (float)Math.Sqrt (1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion ((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return q;
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f)
			{
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1f - t, wb = t;
			if (dot < 0.9995f)
			{
				float angle = (float)Math.Acos (dot), s = (float)Math.Sin (angle);
				wa = (float)Math.Sin ((1f - t) * angle) / s;
				wb = (float)Math.Sin (t * angle) / s;
			}
			Quaternion q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp (v, 0f, 1f); }
		public static float Repeat (float t, float length) { return Clamp (t - (float)Math.Floor (t / length) * length, 0f, length); }
		public static int Min (int a, int b) { return a < b ? a : b; }
		public static float Max (float a, float b) { return a > b ? a : b; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		/// <summary>
		/// The maximum is never returned here, unlike Unity, whose float Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		public static int RandomRange (int min, int max) { return Range (min, max); }
		public static float RandomRange (float min, float max) { return Range (min, max); }
	}
}
