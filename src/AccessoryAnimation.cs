using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Lowers an accessory to follow the hero's bob, based on which texture frame the hero's visual
/// currently shows.
/// </summary>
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
		float transformInitialY;
		Vector3 vector;
		// Reset to the starting height every frame so the offsets below never accumulate.
		transformInitialY = TransformInitialY;
		vector = transform.position;
		vector.y = transformInitialY;
		transform.position = vector;
		int num = 0;
		Texture[] oneDownFrames = OneDownFrames;
		int length = oneDownFrames.Length;
		while (num < length)
		{
			// A matching frame lowers the accessory by 0.03333; a frame listed in both arrays
			// lowers it 0.1 in total.
			if (oneDownFrames[num] == HeroRenderer.material.mainTexture)
			{
				float num2 = transform.position.y - 0.03333f;
				Vector3 position2 = transform.position;
				position2.y = num2;
				transform.position = position2;
			}
			num++;
		}
		int num3 = 0;
		Texture[] twoDownFrames = TwoDownFrames;
		int length2 = twoDownFrames.Length;
		while (num3 < length2)
		{
			if (twoDownFrames[num3] == HeroRenderer.material.mainTexture)
			{
				float num4 = transform.position.y - 0.06666f;
				Vector3 position4 = transform.position;
				position4.y = num4;
				transform.position = position4;
			}
			num3++;
		}
	}

	public virtual void Main()
	{
	}

	public AccessoryAnimation()
	{
	}
}
