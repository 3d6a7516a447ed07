/*
 * Runs a pooled thrown axe. Enabling the axe sets a new lifetime and starts ResetAxe, which
 * ensures a rigidbody exists, holds it kinematic across one yield, then launches it with a force
 * scaled by ThrowingController.CurrentForce. A collision either sticks the axe into a target or
 * plays a glancing sound. Update hands the axe back to the ObjectPool on the Hero once its
 * lifetime ends. A sticking hit destroys the axe's own rigidbody, and the next enable adds a new
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AxeBehavior : MonoBehaviour
{
	/// <summary>
	/// Set on the first sticking hit so that later contacts neither stick again nor play glancing
	/// sounds; ResetAxe clears it.
	/// </summary>
	public bool attached;

	public AudioClip[] AxeHitBarrel;

	public AudioClip[] AxeHitBarrelGlancing;

	public AudioClip[] AxeHitBalloonExplode;

	public AudioClip[] AxeHitBalloon;

	public AudioClip[] AxeHitBird;

	public AudioClip[] AxeHitLantern;

	public AudioClip[] AxeHitLanternGlancing;

	public AudioClip[] AxeHitElse;

	private float LifeTime;

	public virtual void OnCollisionEnter(Collision collision)
	{
		for (int i = 0; i < collision.contacts.Length; i++)
		{
			// The axe sticks only when the contact's own collider is tagged AxeHead and the other
			// object is tagged Target; contacts with any other part go to the glancing branch.
			if (collision.transform.tag == "Target" && collision.contacts[i].thisCollider.tag == "AxeHead" && !attached)
			{
				// A hit below a height of -2.5 does not stick and falls through to the glancing
				// handling.
				if (transform.position.y > -2.5f)
				{
					attached = true;
					UnityEngine.Object.Destroy(rigidbody);
					transform.parent = collision.transform;
					collision.transform.SendMessage("Hit", SendMessageOptions.DontRequireReceiver);
					// A target with no rigidbody gets one, limited to the plane. It then gets a
					// random spin of up to 500 either way and a push of 250 to 500 along the
					// direction from the axe to the target. A target that already has a rigidbody
					// gets neither.
					if (collision.transform.GetComponent(typeof(Rigidbody)) == null)
					{
						collision.gameObject.AddComponent(typeof(Rigidbody));
						collision.transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
						collision.transform.rigidbody.AddRelativeTorque(collision.transform.TransformDirection(Vector3.forward) * 500f * UnityEngine.Random.Range(-1f, 1f));
						Vector3 vector = collision.transform.position - transform.position;
						collision.transform.rigidbody.AddForceAtPosition(vector.normalized * 500f * UnityEngine.Random.Range(0.5f, 1f), transform.position);
					}
					// The order of the checks matters: a name containing both "Balloon" and "Bird"
					// plays the balloon sound.
					if (collision.transform.name.Contains("Balloon"))
					{
						audio.PlayOneShot(AxeHitBalloonExplode[UnityEngine.Random.Range(0, AxeHitBalloonExplode.Length)]);
					}
					else if (collision.transform.name.Contains("Bird"))
					{
						audio.PlayOneShot(AxeHitBird[UnityEngine.Random.Range(0, AxeHitBird.Length)]);
					}
					else if (collision.transform.name.Contains("Lantern"))
					{
						audio.PlayOneShot(AxeHitLantern[UnityEngine.Random.Range(0, AxeHitLantern.Length)]);
					}
					else
					{
						audio.PlayOneShot(AxeHitBarrel[UnityEngine.Random.Range(0, AxeHitBarrel.Length)]);
					}
					// Requires a child named BarrelHit that has a ParticleSystem; the child is
					// moved to the contact point before the particles play.
					Transform hitEffect = transform.Find("BarrelHit");
					hitEffect.position = collision.contacts[i].point;
					((ParticleSystem)hitEffect.GetComponent(typeof(ParticleSystem))).Play();
					// Skips to the next contact. Because attached is now true, every later contact
					// skips both branches.
					continue;
				}
			}
			if (!attached)
			{
				// Glancing sounds play only above a relative speed of 5.
				if (collision.relativeVelocity.magnitude > 5)
				{
					if (collision.transform.name.Contains("Balloon"))
					{
						audio.PlayOneShot(AxeHitBalloon[UnityEngine.Random.Range(0, AxeHitBalloon.Length)]);
					}
					else if (collision.transform.name.Contains("Lantern"))
					{
						audio.PlayOneShot(AxeHitLanternGlancing[UnityEngine.Random.Range(0, AxeHitLanternGlancing.Length)]);
					}
					else if (collision.transform.name.Contains("Barrel"))
					{
						audio.PlayOneShot(AxeHitBarrelGlancing[UnityEngine.Random.Range(0, AxeHitBarrelGlancing.Length)]);
					}
					else
					{
						audio.PlayOneShot(AxeHitElse[UnityEngine.Random.Range(0, AxeHitElse.Length)]);
					}
				}
				// A barrel that has not yet scored and is touched by a loose axe gets a TargetLife
				// of three seconds from now, cut to a whole number. It also gets a green "3"
				// label. For example, at a time of 12.7 TargetLife becomes 15.
				if ((bool)collision.transform.GetComponent(typeof(TargetBehavior)) && collision.transform.name.Contains("Barrel") && !((TargetBehavior)collision.transform.GetComponent(typeof(TargetBehavior))).Scored)
				{
					((TargetBehavior)collision.transform.GetComponent(typeof(TargetBehavior))).TargetLife = (int)(Time.time + 3f);
					((TextDisplay)GameObject.Find("TextDisplay").GetComponent(typeof(TextDisplay))).DisplayText(collision.transform, "3", new Color(0.4f, 1f, 0.1f, 1f));
				}
			}
		}
	}

	public virtual void Update()
	{
		// LifeTime is set in OnEnable; the integer Random.Range there gives 30 to 59 seconds.
		if (LifeTime < Time.time)
		{
			((ObjectPool)GameObject.Find("Hero").GetComponent(typeof(ObjectPool))).PoolObject(gameObject);
		}
	}

	public virtual void OnEnable()
	{
		LifeTime = Time.time + UnityEngine.Random.Range(30, 60);
		StartCoroutine_Auto(ResetAxe());
	}

	public virtual IEnumerator ResetAxe()
	{
		if (!GetComponent(typeof(Rigidbody)))
		{
			gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		}
		attached = false;
		rigidbody.isKinematic = true;
		yield return typeof(WaitForEndOfFrame);
		if (!GetComponent(typeof(Rigidbody)))
		{
			gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		}
		rigidbody.isKinematic = false;
		// Example: with CurrentForce at 0.5 the multiplier is 1.0, so the push is 1140 to 1260
		// along the local forward axis.
		rigidbody.AddRelativeForce(Vector3.forward * 1200f * UnityEngine.Random.Range(0.95f, 1.05f) * (ThrowingController.CurrentForce + 0.5f));
		// Spins the axe about its local right axis with a random torque between -2250 and 2250.
		rigidbody.AddRelativeTorque(Vector3.right * 1000f * UnityEngine.Random.Range(-2.25f, 2.25f));
	}

	public virtual void Main()
	{
	}

	public AxeBehavior()
	{
	}
}
