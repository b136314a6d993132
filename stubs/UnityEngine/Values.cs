// Stand-in for the Unity engine (not Unity itself): the value types that the game's scripts use.
// Rotations hand on to System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0) {
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>Length one, or zero for a vector too short to turn, as in Unity.</summary>
		public Vector3 normalized { get { return magnitude > 1E-05f ? this / magnitude : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1E-05f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		const float Deg2Rad = (float)(Math.PI / 180);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Numerics.Quaternion N (Quaternion q) { return new Numerics.Quaternion(q.x, q.y, q.z, q.w); }
		static Quaternion U (Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		/// <summary>Degrees about z, then x, then y, as in Unity.</summary>
		public static Quaternion Euler (Vector3 euler) {
			return U(Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * Deg2Rad, euler.x * Deg2Rad, euler.z * Deg2Rad));
		}

		/// <summary>The rotation that turns the z axis to forward, keeping y up.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			return U(Numerics.Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(f.x, f.z), (float)Math.Asin(-f.y), 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return U(Numerics.Quaternion.Slerp(N(a), N(b), Math.Clamp(t, 0, 1)));
		}

		public static Quaternion Inverse (Quaternion rotation) {
			return U(Numerics.Quaternion.Inverse(N(rotation)));
		}

		public static Quaternion operator * (Quaternion lhs, Quaternion rhs) {
			return U(N(lhs) * N(rhs));
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Numerics.Vector3 v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), N(rotation));
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		public override string ToString () { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}
}
