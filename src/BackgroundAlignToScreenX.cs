/*
 * Once, on Awake, sets only the object's x to the x of the point on its depth plane under the
 * screen point (x × pixel width, 0). For example, x = 1 lines the object up with the right edge,
 * sampled on the bottom row; y and z are left as they were.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BackgroundAlignToScreenX : MonoBehaviour
{
	public float x;

	public virtual void Awake()
	{
		x = Camera.main.pixelWidth * x;
		Plane plane = new Plane(Vector3.forward, transform.position);
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, 0f, 0f));
		float distance;
		if (plane.Raycast(ray, out distance))
		{
			Vector3 position = transform.position;
			position.x = ray.GetPoint(distance).x;
			transform.position = position;
		}
		else
		{
			Debug.LogError("RAY MISSED - Should not miss!");
		}
	}

	public virtual void Main()
	{
	}

	public BackgroundAlignToScreenX()
	{
	}
}
