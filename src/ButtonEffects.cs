/*
 * Shakes a target transform about its y axis. Shake opens a 0.05-second window; during it, Update
 * resets the target to the rotation stored at Start and turns it 2.5 degrees, flipping the sign
 * after each turn. Once the window ends, the stored rotation is restored.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonEffects : MonoBehaviour
{
	public Transform target;

	private Vector3 defaultSize;

	private float timer;

	private float nextShake;

	private float rotationAmount;

	public Quaternion defaultRotation;

	public virtual void Start()
	{
		defaultSize = target.localScale;
		defaultRotation = target.rotation;
	}

	public virtual void Update()
	{
		if (timer > Time.time)
		{
			if (nextShake < Time.time)
			{
				nextShake = Time.time + 0.05f;
				target.rotation = defaultRotation;
				target.Rotate(0f, rotationAmount, 0f);
				rotationAmount *= -1;
			}
		}
		else if (target.rotation != defaultRotation)
		{
			target.rotation = defaultRotation;
		}
	}

	public virtual void Shake()
	{
		timer = Time.time + 0.05f;
	}

	public virtual void Main()
	{
	}

	public ButtonEffects()
	{
		rotationAmount = 2.5f;
	}
}
