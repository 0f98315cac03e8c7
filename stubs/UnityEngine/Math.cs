// A stand-in of the Unity engine for running these scripts: vectors, Mathf, Random, Time.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public static class Mathf {
		public static float Sin (float f) { return MathF.Sin(f); }
		public static float Round (float f) { return MathF.Round(f); }
		public static int RoundToInt (float f) { return (int)MathF.Round(f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		// The upper bound is excluded.
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	// Set by the host each frame.
	public static class Time {
		/// <summary>
		/// These are plain writable fields here, unlike Unity, where they are read-only properties.
		/// The tests set time directly.
		/// </summary>
		public static float deltaTime, time, timeSinceLevelLoad;
	}
}
