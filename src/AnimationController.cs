using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Cycles the default frames every 0.09 s and, for the hero, offsets accessory items to match each
/// frame; Play1 interrupts with a one-shot sequence.
/// </summary>
[Serializable]
public class AnimationController : MonoBehaviour
{
	public Texture[] AnimationDefault;

	public Texture[] Animation1;

	private float timerDefault;

	private int frameDefault;

	private bool pauseDefault;

	public bool Hero;

	private Transform ItemBeard;

	private Transform ItemBody;

	private Transform ItemHat;

	private Transform ItemLegs;

	public virtual void Start()
	{
		bool flag = true;
		timerDefault = Time.time;
		if (Hero == flag)
		{
			// Only the hero looks up its item children; Play1 and the hero branch of Update use
			// them.
			ItemBeard = transform.parent.Find("Item-Beard");
			ItemBody = transform.parent.Find("Item-Body");
			ItemHat = transform.parent.Find("Item-Hat");
			ItemLegs = transform.parent.Find("Item-Legs");
		}
	}

	public virtual void Update()
	{
		bool flag = true;
		// Advances once the stored deadline has passed, so the frame rate is independent of the
		// update rate.
		if (!(timerDefault >= Time.time))
		{
			timerDefault = Time.time + 0.09f;
			if (!pauseDefault)
			{
				renderer.material.mainTexture = AnimationDefault[frameDefault];
				if (Hero == flag)
				{
					// Base local height of the items; offsets below drop them by 0.08 or 0.09 on
					// particular frames.
					float num = 2.917f;
					// Beard and hat drop on frame 2 and every frame after it.
					if (frameDefault >= 2)
					{
						float num2 = num - 0.08f;
						Vector3 localPosition = ItemBeard.localPosition;
						localPosition.y = num2;
						ItemBeard.localPosition = localPosition;
						float num3 = num - 0.08f;
						Vector3 localPosition3 = ItemHat.localPosition;
						localPosition3.y = num3;
						ItemHat.localPosition = localPosition3;
					}
					else
					{
						float num4 = num;
						Vector3 localPosition5 = ItemBeard.localPosition;
						localPosition5.y = num4;
						ItemBeard.localPosition = localPosition5;
						float num5 = num;
						Vector3 localPosition7 = ItemHat.localPosition;
						localPosition7.y = num5;
						ItemHat.localPosition = localPosition7;
					}
					// Body drops 0.08 on frames 1 and 3 upward, 0.09 on frame 2, and sits at base
					// height on frame 0.
					if (frameDefault != 0 && frameDefault != 2)
					{
						float num6 = num - 0.08f;
						Vector3 localPosition9 = ItemBody.localPosition;
						localPosition9.y = num6;
						ItemBody.localPosition = localPosition9;
					}
					else if (frameDefault == 2)
					{
						float num7 = num - 0.09f;
						Vector3 localPosition11 = ItemBody.localPosition;
						localPosition11.y = num7;
						ItemBody.localPosition = localPosition11;
					}
					else
					{
						float num8 = num;
						Vector3 localPosition13 = ItemBody.localPosition;
						localPosition13.y = num8;
						ItemBody.localPosition = localPosition13;
					}
				}
				frameDefault++;
				// Wraps to the first frame after the last one.
				if (frameDefault >= AnimationDefault.Length)
				{
					frameDefault = 0;
				}
			}
		}
	}

	/// <summary>
	/// Pauses the default loop, shows each Animation1 frame for 0.05 s with all items at base
	/// height, then resumes the loop from where it stopped.
	/// </summary>
	public virtual IEnumerator Play1()
	{
		pauseDefault = true;
		int num = 0;
		Texture[] animation = Animation1;
		int length = animation.Length;
		while (num < length)
		{
			renderer.material.mainTexture = animation[num];
			float num3 = 2.917f;
			Vector3 localPosition = ItemBeard.localPosition;
			localPosition.y = num3;
			ItemBeard.localPosition = localPosition;
			float num4 = 2.917f;
			Vector3 localPosition3 = ItemBody.localPosition;
			localPosition3.y = num4;
			ItemBody.localPosition = localPosition3;
			float num5 = 2.917f;
			Vector3 localPosition5 = ItemHat.localPosition;
			localPosition5.y = num5;
			ItemHat.localPosition = localPosition5;
			float num6 = 2.917f;
			Vector3 localPosition7 = ItemLegs.localPosition;
			localPosition7.y = num6;
			ItemLegs.localPosition = localPosition7;
			yield return new WaitForSeconds(0.05f);
			num++;
		}
		pauseDefault = false;
	}

	public virtual void Main()
	{
	}

	public AnimationController()
	{
	}
}
