// Stand-in for the game engine's (UnityEngine) components and assets: renderers, text, sound, particles,
// bodies, colliders and the camera, written from what src/, the start program and the tests call. Nothing is
// drawn and nothing is heard: a sound or particle effect prints its name. Collisions are not detected; the
// host reports them (Engine.Collide).
using System;

namespace UnityEngine {
	public class Texture : Object {
		public float mipMapBias;
	}

	public class AudioClip : Object {
	}

	public class Material {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		Vector2 mainTextureOffset;

		// Only the main texture, "_MainTex", is called for.
		public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
		public Vector2 GetTextureOffset(string propertyName) { return mainTextureOffset; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone() {
			Renderer copy = (Renderer)base.Clone();
			copy.material = material.Copy();
			return copy;
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public float characterSize = 1;
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class ParticleSystem : Component {
		public void Play() { Console.WriteLine("particles: " + name + " play"); }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { Console.WriteLine("particles: " + name + " stop"); }
	}

	[Flags]
	public enum RigidbodyConstraints { FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	// Each physics step turns the forces added since the last one, and gravity, into motion.
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		Vector3 force, torque;

		public void AddForce(Vector3 f) { force = force + f; }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddRelativeTorque(Vector3 t) { torque = torque + transform.TransformDirection(t); }
		public void AddForceAtPosition(Vector3 f, Vector3 position) {
			AddForce(f);
			torque = torque + Vector3.Cross(position - transform.position, f);
		}

		internal void Step(float dt) {
			if (!isKinematic) {
				velocity = velocity + (force + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt;
				angularVelocity = angularVelocity + torque * dt;
				if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
				if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
				if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
				transform.position = transform.position + velocity * dt;
				float turn = angularVelocity.magnitude * dt * 180 / (float)Math.PI;
				if (turn > 0) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
			}
			force = torque = Vector3.zero;
		}
	}

	// A box around its object, as large as the object's scale.
	public class Collider : Component {
		internal bool Raycast(Ray ray, out float enter) {
			Vector3 centre = transform.position, size = transform.lossyScale;
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { centre.x, centre.y, centre.z }, h = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			enter = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-8f) {
					if (Math.Abs(o[i] - c[i]) > h[i]) return false;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			enter = near;
			return true;
		}
	}

	public struct ContactPoint {
		public Collider thisCollider;
		public Vector3 point;
	}

	public class Collision {
		public Transform transform;
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The nearest collider of an active object that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue, enter;
			foreach (GameObject g in Engine.objects) {
				Collider c = g.GetComponent<Collider>();
				if (g.active && c != null && c.Raycast(ray, out enter) && enter < best) {
					best = enter;
					hit.transform = g.transform;
				}
			}
			return hit.transform != null;
		}
	}

	// A perspective camera at its transform; the main one is tagged MainCamera.
	public class Camera : Component {
		const float FieldOfView = 60;

		public static Camera main {
			get {
				GameObject g = Engine.objects.Find(o => o.active && o.tag == "MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position) {
			float tan = (float)Math.Tan(FieldOfView * Math.PI / 360);
			Vector3 d = new Vector3((2 * position.x / pixelWidth - 1) * tan * pixelWidth / pixelHeight, (2 * position.y / pixelHeight - 1) * tan, 1);
			return new Ray(transform.position, transform.TransformDirection(d));
		}
	}
}
