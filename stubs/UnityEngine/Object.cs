// Stand-in for the Unity engine's objects: GameObject, Component, Transform and MonoBehaviour,
// with only the members that src/ and host/ call. A destroyed object compares equal to null, as in
// the engine; the lifecycle calls are made by Engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Keeps the object tree as component lists and child transforms, while Engine makes the
	/// lifecycle calls. Unlike Unity, it holds no rotation.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool gone => destroyed;

		static bool alive(Object o) => o is not null && !o.gone;

		public static bool operator ==(Object a, Object b) => alive(a) ? alive(b) && ReferenceEquals(a, b) : !alive(b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(GameObject obj) => Engine.destroy(obj);

		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = original.copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (Component c in Engine.components()) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			// Every GameObject here gets a RectTransform, whereas in Unity a plain GameObject gets
			// a Transform.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public void SetActive(bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				Engine.activate(this);
			}
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.activate(this);
			return component;
		}

		// Copies this object with its components and children, as Instantiate does with a prefab.
		internal GameObject copy(Transform parent) {
			GameObject copy = new GameObject(name) { activeSelf = false };
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c != transform) {
					copy.components.Add(c.copy(copy));
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.copy(copy.transform);
			}
			copy.transform.SetParent(parent);
			copy.SetActive(activeSelf);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal override bool gone => destroyed || gameObject.destroyed;

		internal virtual Component copy(GameObject owner) {
			// MemberwiseClone keeps reference fields as they are, so a copied component still
			// points at the original's objects. Unity's Instantiate instead points references
			// inside the copied hierarchy at the copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void SetParent(Transform newParent) {
			if (parent != null) {
				parent.children.Remove(this);
			} else {
				Engine.roots.Remove(gameObject);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add(this);
			} else {
				Engine.roots.Add(gameObject);
			}
			Engine.activate(gameObject);
		}

		// A child by name, or by a path of names such as "Flag/Image".
		public Transform Find(string path) {
			Transform found = this;
			foreach (string part in path.Split('/')) {
				found = found?.children.Find(c => c.gameObject.name == part);
			}
			return found;
		}

		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
	}

	public class RectTransform : Transform {
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started, on;

		internal override Component copy(GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.copy(owner);
			copy.awoken = copy.started = copy.on = false;
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.startCoroutine(this, routine);
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute {
	}
}
