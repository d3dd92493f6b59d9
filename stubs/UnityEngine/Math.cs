// Stand-in for the Unity engine: vectors, rotations, rectangles, colours and Mathf.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	/// <summary>
	/// Holds a rotation as its Euler angles, each kept within 0 to 360.
	/// </summary>
	public struct Quaternion
	{
		/// <summary>
		/// Only the Euler angles are kept, each wrapped by Wrap into 0 to 360 (-90 gives 270),
		/// unlike Unity's Quaternion, which stores four components x, y, z and w.
		/// </summary>
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };

		private static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}
}
