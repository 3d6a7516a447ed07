/*
 * On each enable, gives a renderer a random texture from Variants, using ApplyToDifferentObject's
 * renderer when set and this object's otherwise. With MirrorX, half the time it negates this
 * object's x scale, so repeated enables can flip it back.
 */
using UnityEngine;

[System.Serializable]
public class VisualRandomizer : MonoBehaviour {
	public GameObject ApplyToDifferentObject = null;
	public Texture[] Variants = null;
	public bool MirrorX = false;

	public virtual void OnEnable() {
		Renderer target = null;
		if (ApplyToDifferentObject != null) target = ApplyToDifferentObject.renderer;
		else target = (Renderer) transform.GetComponent(typeof(Renderer));
		target.material.mainTexture = Variants[Random.Range(0, Variants.Length)];

		if (MirrorX == true) {
			if (Random.Range(0f,1f) < 0.5f) {
				Vector3 scale = transform.localScale;
				scale.x *= -1;
				transform.localScale = scale;
			}
		}
	}
}
