/*
 * Keeps an accessory in step with the hero sprite's bob. Every frame it first restores the height
 * recorded at Start, then lowers the object when the hero's current texture is in one of two frame
 * lists. Start must run before Update, because Update uses the renderer and height that Start
 * stores.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AccessoryAnimation : MonoBehaviour
{
	public Texture[] OneDownFrames;

	public Texture[] TwoDownFrames;

	public Renderer HeroRenderer;

	public float TransformInitialY;

	public bool FollowXScale;

	public virtual void Start()
	{
		HeroRenderer = GameObject.Find("Hero").transform.Find("visual").renderer;
		TransformInitialY = transform.position.y;
	}

	public virtual void Update()
	{
		Vector3 vector = transform.position;
		vector.y = TransformInitialY;
		transform.position = vector;
		foreach (Texture frame in OneDownFrames)
		{
			if (frame == HeroRenderer.material.mainTexture)
			{
				Vector3 position2 = transform.position;
				position2.y -= 0.03333f;
				transform.position = position2;
			}
		}
		// A texture listed in both arrays lowers the object by both amounts, 0.09999 in total.
		foreach (Texture frame in TwoDownFrames)
		{
			if (frame == HeroRenderer.material.mainTexture)
			{
				Vector3 position4 = transform.position;
				position4.y -= 0.06666f;
				transform.position = position4;
			}
		}
	}

	public virtual void Main()
	{
	}

	public AccessoryAnimation()
	{
	}
}
