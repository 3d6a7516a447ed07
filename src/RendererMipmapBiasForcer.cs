/*
 * On Start, sets the mip-map bias of each texture in the array to bias, which defaults to -1. A
 * null array skips the work, so the component can be left without textures.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RendererMipmapBiasForcer : MonoBehaviour
{
	public float bias;

	public Texture[] textureArray;

	public RendererMipmapBiasForcer()
	{
		bias = -1f;
	}

	public virtual void Start()
	{
		if (RuntimeServices.EqualityOperator(textureArray, null))
		{
			return;
		}
		foreach (Texture texture in textureArray)
		{
			texture.mipMapBias = bias;
		}
	}

	public virtual void Main()
	{
	}
}
