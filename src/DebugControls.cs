/*
 * Has no state, and Start, Update and Main have empty bodies.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DebugControls : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}

	public DebugControls()
	{
	}
}
