// Stand-in for the Unity engine's runtime services: Time (scaled game time), Application,
// QualitySettings, Debug, PlayerPrefs (kept in a file beside the saves), sounds and sprites, and
// plain 2D physics components, with only the members that src/ and host/ call.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		internal static double now;

		public static float timeScale = 1;
		public static float deltaTime;
		public static float time => (float)now;
	}

	public static class Application {
		public static int targetFrameRate;
		public static string identifier = "com.example.idlewar";
		public static string persistentDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), identifier);

		// There is no browser: the address is printed as the browser would get it.
		public static void OpenURL(string url) => Debug.Log("open " + url);
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class PlayerPrefs {
		static Dictionary<string, float> prefs;
		static string loadedFrom;

		static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, float> values() {
			if (loadedFrom != file) {
				loadedFrom = file;
				prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, float>>(File.ReadAllText(file)) : new Dictionary<string, float>();
			}
			return prefs;
		}

		static void set(string key, float value) {
			values()[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key, int defaultValue = 0) => values().TryGetValue(key, out float v) ? (int)v : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0) => values().TryGetValue(key, out float v) ? v : defaultValue;

		public static void SetInt(string key, int value) => set(key, value);

		public static void SetFloat(string key, float value) => set(key, value);
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	// There is no sound card: what would be heard is printed, with its volume.
	public class AudioSource : Component {
		float level = 1;

		public AudioClip clip;
		public bool loop, isPlaying;

		public float volume {
			get => level;
			set {
				if (isPlaying && value != level) {
					Debug.Log(clip.name + " now at volume " + value);
				}
				level = value;
			}
		}

		public void Play() {
			isPlaying = true;
			Debug.Log("plays " + clip.name + (loop ? " in a loop" : "") + " at volume " + volume);
		}

		public void PlayOneShot(AudioClip sound) => Debug.Log("plays " + sound.name + " at volume " + volume);
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1;
		public float angularVelocity;
		public Vector2 velocity;

		// A force acts for one frame on a body of mass 1.
		public void AddForce(Vector2 force) {
			velocity.x += force.x / Engine.framesPerSecond;
			velocity.y += force.y / Engine.framesPerSecond;
		}

		public void AddTorque(float torque) => angularVelocity += torque;
	}

	// A box of the given size around the object's position.
	public class Collider2D : Component {
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool overlaps(Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}
}
