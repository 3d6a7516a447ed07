/*
 * Steps a renderer through the default texture list every 0.09 seconds. For the hero, it also sets
 * the heights of the beard, hat and body items found on the parent so they follow the sprite's
 * bob. Play1 is a coroutine that pauses that loop, shows the second list at 0.05 seconds per frame
 * with all four items at the base height, then resumes the loop. Start must run first so the item
 * transforms are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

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
		timerDefault = Time.time;
		if (Hero)
		{
			ItemBeard = transform.parent.Find("Item-Beard");
			ItemBody = transform.parent.Find("Item-Body");
			ItemHat = transform.parent.Find("Item-Hat");
			ItemLegs = transform.parent.Find("Item-Legs");
		}
	}

	public virtual void Update()
	{
		// timerDefault holds the earliest time the next frame may show; Start sets it to the
		// current time, so a frame shows on the first Update. The timer keeps advancing even while
		// paused.
		if (timerDefault < Time.time)
		{
			timerDefault = Time.time + 0.09f;
			if (!pauseDefault)
			{
				renderer.material.mainTexture = AnimationDefault[frameDefault];
				if (Hero)
				{
					float baseHeight = 2.917f;
					// Frames 2 and up put the beard and hat at 2.917 - 0.08 = 2.837; frames 0 and
					// 1 keep them at 2.917.
					if (frameDefault >= 2)
					{
						Vector3 localPosition = ItemBeard.localPosition;
						localPosition.y = baseHeight - 0.08f;
						ItemBeard.localPosition = localPosition;
						Vector3 localPosition3 = ItemHat.localPosition;
						localPosition3.y = baseHeight - 0.08f;
						ItemHat.localPosition = localPosition3;
					}
					else
					{
						Vector3 localPosition5 = ItemBeard.localPosition;
						localPosition5.y = baseHeight;
						ItemBeard.localPosition = localPosition5;
						Vector3 localPosition7 = ItemHat.localPosition;
						localPosition7.y = baseHeight;
						ItemHat.localPosition = localPosition7;
					}
					// The body sits at 2.837 on frame 1 and frames 3 and up, at 2.827 on frame 2,
					// and at 2.917 on frame 0.
					if (frameDefault != 0 && frameDefault != 2)
					{
						Vector3 localPosition9 = ItemBody.localPosition;
						localPosition9.y = baseHeight - 0.08f;
						ItemBody.localPosition = localPosition9;
					}
					else if (frameDefault == 2)
					{
						Vector3 localPosition11 = ItemBody.localPosition;
						localPosition11.y = baseHeight - 0.09f;
						ItemBody.localPosition = localPosition11;
					}
					else
					{
						Vector3 localPosition13 = ItemBody.localPosition;
						localPosition13.y = baseHeight;
						ItemBody.localPosition = localPosition13;
					}
				}
				frameDefault++;
				// Wraps after the last texture; with four textures the sequence is 0, 1, 2, 3, 0.
				if (frameDefault >= AnimationDefault.Length)
				{
					frameDefault = 0;
				}
			}
		}
	}

	public virtual IEnumerator Play1()
	{
		// While this flag is set, Update stops overwriting the texture. frameDefault is left as it
		// was, so the default loop resumes from where it stopped.
		pauseDefault = true;
		foreach (Texture frame in Animation1)
		{
			renderer.material.mainTexture = frame;
			Vector3 localPosition = ItemBeard.localPosition;
			localPosition.y = 2.917f;
			ItemBeard.localPosition = localPosition;
			Vector3 localPosition3 = ItemBody.localPosition;
			localPosition3.y = 2.917f;
			ItemBody.localPosition = localPosition3;
			Vector3 localPosition5 = ItemHat.localPosition;
			localPosition5.y = 2.917f;
			ItemHat.localPosition = localPosition5;
			Vector3 localPosition7 = ItemLegs.localPosition;
			localPosition7.y = 2.917f;
			ItemLegs.localPosition = localPosition7;
			yield return new WaitForSeconds(0.05f);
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
