/*
 * Logs an error every frame while the object is below a height of -10; it does nothing else to the
 * object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AutoRemove : MonoBehaviour
{
	public virtual void Update()
	{
		if (transform.position.y < -10)
		{
			Debug.LogError("Object has fallen out of the gamearea");
		}
	}

	public virtual void Main()
	{
	}

	public AutoRemove()
	{
	}
}
