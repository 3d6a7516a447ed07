/*
 * Sets the renderer's material colour to FontColor once, at Start; later changes to the field are
 * not applied.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FontColorSetter : MonoBehaviour
{
	public Color FontColor;

	public virtual void Start()
	{
		renderer.material.color = FontColor;
	}

	public virtual void Main()
	{
	}

	public FontColorSetter()
	{
	}
}
