// Stand-in for the Unity engine's value types and static helpers, written from the game's own calls.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 value) {
			return new Vector3 (value.x, value.y);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right {
			get { return new Vector3 (1, 0); }
		}

		public static Vector3 left {
			get { return new Vector3 (-1, 0); }
		}

		public static Vector3 operator * (Vector3 value, float factor) {
			return new Vector3 (value.x * factor, value.y * factor, value.z * factor);
		}
	}

	public struct Quaternion {
	}

	public static class Time {

		// Every frame is one fixed step.
		public static float deltaTime {
			get { return 0.02f; }
		}

		public static float time { get; internal set; }
	}

	public static class Random {

		// Seeded, so that a run can be repeated.
		internal static System.Random generator = new System.Random (0);

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Mathf {

		// A critically damped spring toward target, worked out exactly over one step.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			float omega = 2 / smoothTime;
			float offset = current - target;
			float drive = currentVelocity + omega * offset;
			float decay = (float)System.Math.Exp (-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * drive * Time.deltaTime) * decay;
			return target + (offset + drive * Time.deltaTime) * decay;
		}
	}

	// Kept for the run.
	public static class PlayerPrefs {

		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {

		// The level is loaded at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}
	}
}
