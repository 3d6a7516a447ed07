/*
 * Shows a short score popup. DisplayText moves the text to the target and colours it, and Update
 * clears it once displayTime has passed.
 */
using UnityEngine;

[System.Serializable]
public class TextDisplay : MonoBehaviour {

	private float timer;
	private float displayTime = 1;
	
	public virtual void Update (){
		if(timer <= Time.time){	
			if(((GetComponent(typeof(TextMesh)) as TextMesh).text) != ""){
			(GetComponent(typeof(TextMesh)) as TextMesh).text = "";
			// Clearing the text pushes the timer a second ahead.
			timer = Time.time + 1;
			}
		}
	}
	
	public virtual void DisplayText (Transform target, string text, Color textColor){
	
	timer = Time.time + displayTime;
	transform.position = target.position;
	
	(GetComponent(typeof(TextMesh)) as TextMesh).text = text + "";
	(GetComponent(typeof(TextMesh)).renderer).material.color = textColor;
	}
}
