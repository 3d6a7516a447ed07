using UnityEngine;

[System.Serializable]
public class ScaleByResolution : MonoBehaviour {

	public Vector3 originalScale;
	
	float scalingMultiplier = 1f;
	
	public virtual void OnEnable (){
		// Scale is relative to a 720 px tall screen. For example, at 1080 px: 720/1080 × 0.85 ≈
		// 0.567.
		float resolutionRatio = 720f / Screen.height;
		
		if(scalingMultiplier !=resolutionRatio){
			scalingMultiplier = resolutionRatio * .85f;
			transform.localScale = new Vector3(originalScale.x*scalingMultiplier,originalScale.y*scalingMultiplier,originalScale.z*scalingMultiplier);
		}
	}
	
	public virtual void Update (){
		float resolutionRatio = 720f / Screen.height;
		
		// scalingMultiplier holds the value after the 0.85 factor, so it rarely equals
		// resolutionRatio and localScale is rewritten almost every frame.
		if(scalingMultiplier !=resolutionRatio){
			scalingMultiplier = resolutionRatio * .85f;
			transform.localScale = new Vector3(originalScale.x*scalingMultiplier,originalScale.y*scalingMultiplier,originalScale.z*scalingMultiplier);
		}
	}
}
