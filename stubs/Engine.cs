// Stand-in for the game engine's (UnityEngine) player loop, and the few calls by which the host (the start
// program, the tests) plays the engine's part: running frames, setting input, registering prefabs, reporting
// a collision and starting afresh.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1 / 60f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static int frame;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		// A new run: an empty scene at time 0 on a 1280 x 720 screen, the saved preferences read again.
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			Resources.prefabs.Clear();
			Time.time = Time.deltaTime = 0;
			frame = 0;
			quit = false;
			Screen.width = 1280;
			Screen.height = 720;
			Input.mousePosition = Vector3.zero;
			Input.held = Input.released = false;
			Input.pressed = KeyCode.None;
			Random.source = new System.Random(0);
			PlayerPrefs.Load();
		}

		// Takes a prefab and its children out of the scene, to be loaded or copied by name.
		public static void Register(GameObject prefab) {
			Resources.prefabs[prefab.name] = prefab;
			Leave(prefab);
		}

		public static void Press(bool down) {
			Input.released = Input.held && !down;
			Input.held = down;
		}

		public static void Key(KeyCode key) { Input.pressed = key; }

		// One frame: Awake and OnEnable of what is new, Start, FixedUpdate and a physics step, Update, the
		// coroutines that are due, then the destroys that are due.
		public static void Frame() {
			frame++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			foreach (GameObject g in objects.ToArray()) Wake(g);
			foreach (MonoBehaviour b in Scripts()) {
				if (b.started || !b.awake) continue;
				b.started = true;
				b.Call("Start", null);
			}
			foreach (MonoBehaviour b in Scripts()) if (b.started && b.gameObject.active) b.Call("FixedUpdate", null);
			foreach (GameObject g in objects.ToArray()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (g.active && body != null) body.Step(FrameTime);
			}
			foreach (MonoBehaviour b in Scripts()) if (b.started && b.gameObject.active) b.Call("Update", null);
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && frame > r.frame && Time.time >= r.until) Run(r);
			Flush();
			Input.released = false;
			Input.pressed = KeyCode.None;
		}

		// Reports a contact between two objects, each with the collider of its own that touched the other, to
		// the scripts of both, as the physics would.
		public static void Collide(GameObject a, Collider aPart, GameObject b, Collider bPart, Vector3 point) {
			Vector3 relative = Velocity(a) - Velocity(b);
			Collision ofA = new Collision { transform = b.transform, gameObject = b, relativeVelocity = relative,
				contacts = new[] { new ContactPoint { thisCollider = aPart, point = point } } };
			Collision ofB = new Collision { transform = a.transform, gameObject = a, relativeVelocity = -relative,
				contacts = new[] { new ContactPoint { thisCollider = bPart, point = point } } };
			a.SendMessage("OnCollisionEnter", ofA, SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnCollisionEnter", ofB, SendMessageOptions.DontRequireReceiver);
			Flush();
		}

		static Vector3 Velocity(GameObject g) {
			Rigidbody body = g.GetComponent<Rigidbody>();
			return body == null ? Vector3.zero : body.velocity;
		}

		// Awake and OnEnable for the scripts of an active object and its children that have not yet woken.
		internal static void Wake(GameObject g) {
			if (g.active)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !((MonoBehaviour)c).awake) ((MonoBehaviour)c).Enable();
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.active)
					foreach (Component c in g.components)
						if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		// Runs a coroutine to its next wait: WaitForSeconds resumes after that much game time, anything else
		// on the next frame.
		internal static void Run(Routine r) {
			routines.Remove(r);
			if (r.owner.destroyed || !r.owner.gameObject.active || !r.steps.MoveNext()) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add(r);
		}

		static void Flush() {
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				if (d.Key is GameObject) Gone((GameObject)d.Key);
				else if (d.Key is Component) {
					Component c = (Component)d.Key;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					routines.RemoveAll(r => r.owner == c);
				}
			}
		}

		static void Gone(GameObject g) {
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.transform.parentTransform = null;
			Leave(g);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == g);
			foreach (Transform child in g.transform.children.ToArray()) Gone(child.gameObject);
		}

		static void Leave(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Leave(child.gameObject);
		}
	}
}
