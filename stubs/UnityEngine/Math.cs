// Stand-in for the Unity engine (UnityEngine): the value types and maths helpers the scripts use,
// printed the way Unity prints them.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public Vector3 (float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		// Degrees, applied as Unity does: about z, then x, then y.
		public static Quaternion Euler (Vector3 euler)
		{
			double hx = euler.x * Math.PI / 360, hy = euler.y * Math.PI / 360, hz = euler.z * Math.PI / 360;
			double cx = Math.Cos (hx), sx = Math.Sin (hx), cy = Math.Cos (hy), sy = Math.Sin (hy), cz = Math.Cos (hz), sz = Math.Sin (hz);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0); } }

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }

		public override string ToString ()
		{
			return "Center: " + center + ", Extents: " + extents;
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Only int overloads exist here, while Unity's Mathf also has float Max and Min.
		/// </summary>
		public static int Max (int a, int b) { return Math.Max (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The maximum is excluded, as in Unity's int overload.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}
}
