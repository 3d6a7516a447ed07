/*
 * Once, on Awake, moves the object onto the point of its own depth plane that lies under a screen
 * position given as fractions of the camera's size.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AlignToScreenPosition : MonoBehaviour
{
	public float x;

	public float y;

	public virtual void Awake()
	{
		// Overwrites each fraction with pixels; for example, 0.5 on an 800-pixel-wide view becomes
		// 400.
		x = Camera.main.pixelWidth * x;
		y = Camera.main.pixelHeight * y;
		Plane plane = new Plane(Vector3.forward, transform.position);
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y, 0f));
		float distance;
		if (plane.Raycast(ray, out distance))
		{
			transform.position = ray.GetPoint(distance);
		}
		else
		{
			Debug.LogError("RAY MISSED - Should not miss!");
		}
	}

	public virtual void Main()
	{
	}

	public AlignToScreenPosition()
	{
	}
}
