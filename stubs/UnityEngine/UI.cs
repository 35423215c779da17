// Stand-in for the Unity engine's UI components, events and scene loading, with only the members
// that src/ and host/ call.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction listeners;

		public void AddListener(UnityAction call) => listeners += call;

		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.UI {
	public class Graphic : Component {
		public Color color = new Color(1, 1, 1);
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Button : Component {
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();

		// A copied button starts with no listeners of its own.
		internal override Component copy(GameObject owner) {
			Button copy = (Button)base.copy(owner);
			copy.onClick = new Events.UnityEvent();
			return copy;
		}
	}

	public class Slider : Component {
		float current;

		public float minValue, maxValue = 1;

		// Kept between minValue and maxValue, as the engine does.
		public float value {
			get => current;
			set => current = System.Math.Clamp(value, minValue, System.Math.Max(minValue, maxValue));
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static string pending;

		// How each scene is built, registered by host/ as the engine would read it from its file.
		public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

		// The load happens at the end of the frame.
		public static void LoadScene(string sceneName) => pending = sceneName;

		// Destroys every root that DontDestroyOnLoad does not keep, then builds the scene.
		internal static void loadPending() {
			if (pending != null) {
				string sceneName = pending;
				pending = null;
				foreach (GameObject g in new List<GameObject>(Engine.roots)) {
					if (!g.kept) {
						Engine.destroy(g);
					}
				}
				scenes[sceneName]();
			}
		}
	}
}
