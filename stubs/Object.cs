// Stand-in for the game engine's (UnityEngine) object model: objects, components, scripts and transforms,
// written from what src/, the start program and the tests call. Objects are active or not one by one, as in
// the engine's 3.x versions: SetActiveRecursively reaches the children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>
		/// Only a GameObject can be copied here: a component passed in fails the cast, whereas
		/// Unity copies its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when the tag is not defined in its
		/// tag list.
		/// </summary>
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>
		/// Scripts of an inactive object still get the message here, whereas Unity sends no
		/// messages to inactive objects.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// The whole hierarchy changes first; then the scripts of what became active get OnEnable.
		public void SetActiveRecursively(bool state) {
			List<GameObject> enabled = new List<GameObject>();
			Activate(state, enabled);
			foreach (GameObject g in enabled)
				foreach (Component c in g.components.ToArray())
					if (g.active && c is MonoBehaviour) ((MonoBehaviour)c).Enable();
		}

		void Activate(bool state, List<GameObject> enabled) {
			if (state && !active) enabled.Add(this);
			if (!state && active) Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			active = state;
			foreach (Transform child in transform.children) child.gameObject.Activate(state, enabled);
		}

		/// <summary>
		/// Matches whole names only; Unity also takes a path such as "Parent/Child".
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(g => g.active && g.name == name); }
		/// <summary>
		/// An undefined tag just gives an empty array here; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(g => g.active && g.tag == tag).ToArray(); }

		// A copy of this object and its children, each component copied with its values and each renderer
		// given a material of its own.
		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component made = c.Clone();
				made.gameObject = copy;
				copy.components.Add(made);
			}
			if (parent != null) parent.children.Add(copy.transform);
			copy.transform.parentTransform = parent;
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		/// <summary>
		/// A shallow copy: fields pointing at the original's objects, components or arrays keep
		/// pointing at them, whereas Unity's Instantiate redirects references within the copied
		/// hierarchy to the copies and copies serialized arrays.
		/// </summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Routine { owner = this, steps = routine }); }
		public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }

		// Calls the named method of this script, with no parameter or with the value; an IEnumerator it
		// returns runs as a coroutine. False when the script has no such method.
		internal bool Call(string methodName, object value) {
			System.Reflection.MethodInfo m;
			string key = GetType().FullName + "." + methodName;
			if (!methods.TryGetValue(key, out m)) {
				m = Array.Find(GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic),
					x => x.Name == methodName && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return false;
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			if (result is IEnumerator) StartCoroutine((IEnumerator)result);
			return true;
		}
		static readonly Dictionary<string, System.Reflection.MethodInfo> methods = new Dictionary<string, System.Reflection.MethodInfo>();

		// Awake the first time, then OnEnable, each time its object becomes active.
		internal void Enable() {
			if (!awake) {
				awake = true;
				Call("Awake", null);
			}
			Call("OnEnable", null);
		}

		internal override Component Clone() {
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		// Setting the parent keeps the world position, rotation and size.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Vector3.Scale(s, Inverse(value.lossyScale));
			}
		}

		/// <summary>
		/// Looks among direct children only, by name; Unity's Transform.Find also follows paths
		/// with '/'.
		/// </summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		Vector3 InverseTransformPoint(Vector3 p) { return Vector3.Scale(Quaternion.Inverse(rotation) * (p - position), Inverse(lossyScale)); }
		static Vector3 Inverse(Vector3 s) { return new Vector3(1 / s.x, 1 / s.y, 1 / s.z); }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Translate(float x, float y, float z) { position = position + TransformDirection(new Vector3(x, y, z)); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}
}
