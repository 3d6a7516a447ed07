/*
 * Each frame, halves texture resolution through masterTextureLimit when the screen is exactly 1024
 * pixels wide, and restores full resolution otherwise.
 */
using UnityEngine;

[System.Serializable]
public class QualitySetter : MonoBehaviour {

	public virtual void Start (){
		
	}
	
	public virtual void Update (){
		if(Screen.width == 1024){
			if(QualitySettings.masterTextureLimit != 1){
				QualitySettings.masterTextureLimit = 1;
			}
		}
		else{
			if(QualitySettings.masterTextureLimit != 0){
				QualitySettings.masterTextureLimit = 0;
			}
		}
	}
}
