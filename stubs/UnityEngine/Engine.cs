// Stand-in for the engine's player loop, which host/ drives: the roots of the loaded scenes, the
// lifecycle methods called by name (Awake on first activation, Start before the first Update,
// Update, OnDisable, OnTriggerEnter2D), coroutines, plain 2D falling bodies and trigger boxes, and
// frames at 30 per second of game time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const int framesPerSecond = 30;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static readonly HashSet<(Collider2D body, Collider2D trigger)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static int frameCount;

		public static IReadOnlyList<GameObject> rootObjects => roots;

		// Every object under these roots, the inactive ones too when asked.
		static List<GameObject> tree(IEnumerable<GameObject> from, bool inactiveToo) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in new List<GameObject>(from)) {
				if (inactiveToo || g.activeInHierarchy) {
					found.Add(g);
					List<GameObject> children = new List<GameObject>();
					foreach (Transform child in g.transform) {
						children.Add(child.gameObject);
					}
					found.AddRange(tree(children, inactiveToo));
				}
			}
			return found;
		}

		// The components of every active object, in scene order.
		internal static List<Component> components() {
			List<Component> found = new List<Component>();
			foreach (GameObject g in tree(roots, false)) {
				found.AddRange(g.components);
			}
			return found;
		}

		static void call(MonoBehaviour behaviour, string method, params object[] args) {
			System.Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info)) {
				methods[(type, method)] = info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// After an object is activated, deactivated, moved or destroyed: Awake for the behaviours that
		// are active for the first time, OnDisable for those that stop being active.
		internal static void activate(GameObject root) {
			foreach (GameObject g in tree(new[] { root }, true)) {
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour b) {
						bool on = g.activeInHierarchy;
						if (on != b.on) {
							b.on = on;
							if (!on) {
								call(b, "OnDisable");
							}
						}
						if (on && !b.awoken) {
							b.awoken = true;
							call(b, "Awake");
						}
					}
				}
			}
		}

		internal static void destroy(GameObject g) {
			if (g.destroyed) {
				return;
			}
			foreach (GameObject part in tree(new[] { g }, true)) {
				part.destroyed = true;
			}
			activate(g);
			if (g.transform.parent != null) {
				g.transform.parent.children.Remove(g.transform);
			} else {
				roots.Remove(g);
			}
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine) {
			resume((owner, routine, 0, 0));
			return new Coroutine();
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits that much scaled time, anything else
		// a frame.
		static void resume((MonoBehaviour owner, IEnumerator routine, double wake, int frame) c) {
			if (c.routine.MoveNext()) {
				double wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
				coroutines.Add((c.owner, c.routine, Time.now + wait, frameCount));
			}
		}

		public static void frame() {
			frameCount++;
			Time.deltaTime = Time.timeScale / framesPerSecond;
			Time.now += Time.deltaTime;
			physics();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Component c in components()) {
				if (c is MonoBehaviour b) {
					behaviours.Add(b);
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.on && !b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.on && b.started) {
					call(b, "Update");
				}
			}
			foreach (var c in coroutines.ToArray()) {
				// A coroutine stops with its behaviour's object; the small margin keeps a wait of six
				// frames from taking seven through rounding.
				if (!c.owner.on) {
					coroutines.Remove(c);
				} else if (c.frame < frameCount && Time.now + 1e-6 >= c.wake) {
					coroutines.Remove(c);
					resume(c);
				}
			}
			SceneManagement.SceneManager.loadPending();
		}

		// Each body falls by its gravity and moves by its velocity; entering a trigger box tells the
		// trigger's behaviours.
		static void physics() {
			float dt = Time.deltaTime;
			List<Component> all = components();
			foreach (Component c in all) {
				if (c is Rigidbody2D body && body != null) {
					body.velocity.y -= 9.81f * body.gravityScale * dt;
					Vector3 p = body.transform.position;
					body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
					Collider2D box = body.gameObject.GetComponent<Collider2D>();
					foreach (Component t in all) {
						if (box != null && t is Collider2D trigger && trigger.isTrigger && trigger != null) {
							if (!box.overlaps(trigger)) {
								touching.Remove((box, trigger));
							} else if (touching.Add((box, trigger))) {
								foreach (Component r in trigger.gameObject.components.ToArray()) {
									if (r is MonoBehaviour receiver) {
										call(receiver, "OnTriggerEnter2D", box);
									}
								}
							}
						}
					}
				}
			}
		}

		// Quits: every object is destroyed (OnDisable runs), and the next start begins at time 0.
		public static void quit() {
			foreach (GameObject g in new List<GameObject>(roots)) {
				destroy(g);
			}
			coroutines.Clear();
			touching.Clear();
			Time.now = 0;
			Time.timeScale = 1;
		}
	}
}
