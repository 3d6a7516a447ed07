/*
 * Grows the object's uniform scale from StartSize toward EndSize after each enable, at 1/Speed per
 * second.
 */
using UnityEngine;

[System.Serializable]
public class VisualScaler : MonoBehaviour {
	public float StartSize = 0.1f;
	public float EndSize = 0.2f;
	public float Speed = 0.5f;
	private float CurrentSize;

	public virtual void OnEnable() {
		transform.localScale = new Vector3(StartSize, StartSize, StartSize);
		CurrentSize = StartSize;
	}

	public virtual void Update() {
		// With the defaults it gains 2 per second, reaching 0.2 in 0.05 s; when StartSize is not
		// below EndSize the scale stays put.
		if (StartSize < EndSize) {
			CurrentSize += Time.deltaTime / Speed;
			if (CurrentSize > EndSize) CurrentSize = EndSize;
			transform.localScale = new Vector3(CurrentSize, CurrentSize, CurrentSize);
		}
	}
}
