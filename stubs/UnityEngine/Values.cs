// Stand-in for the Unity engine's value types and maths: vectors, rotation, colour and Random,
// with only the members that src/ and host/ call.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public static Vector3 zero => new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The maximum is left out for whole numbers, as in the engine.
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

		// The maximum is included for floats.
		public static float Range(float min, float max) => min + (float)(random.NextDouble() * (max - min));
	}
}
