/*
 * Scrolls a renderer's main texture leftward at a random speed, after a random texture and start
 * offset are chosen on enable. When the offset passes -5 it jumps to a random offset between 0 and
 * 1, with a new speed and texture.
 */
using UnityEngine;

[System.Serializable]
public class UVScrolling : MonoBehaviour {
	public Texture[] randomTexture;
	private float scrollSpeed = 0.5f;
	private float initialOffset;
	
	public virtual void OnEnable() {
		renderer.material.SetTexture("_MainTex", randomTexture[Random.Range(0, randomTexture.Length)]);
		initialOffset = Random.Range(0f, -5f);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(initialOffset, 0f));
		scrollSpeed = Random.Range(0.025f, 0.05f);
	}
	
	public virtual void Update() {
		// At 0.05 per second, scrolling from 0 to -5 takes 100 seconds.
		float offset = renderer.material.GetTextureOffset("_MainTex").x - (Time.deltaTime * scrollSpeed);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0f));
		if (offset < -5f) {
			renderer.material.SetTextureOffset("_MainTex", new Vector2(Random.Range(0f, 1f), 0f));
			scrollSpeed = Random.Range(0.025f, 0.05f);
			renderer.material.SetTexture("_MainTex", randomTexture[Random.Range(0, randomTexture.Length)]);
		}
	}
}
