/*
 * Makes a lantern target go dark on its first collision with anything not named Axe, and marks it
 * scored so that Vanish removes it without a fault.
 */
using UnityEngine;

[System.Serializable]
public class TargetLanternBehavior : MonoBehaviour {
	public Texture LanternUnlit;
	
	private bool breakable = true;
	
	public virtual void OnCollisionEnter (Collision collision){
		if(collision.transform.name.Contains("Axe")){return;}
		
		if(breakable){
			breakable = false;
			(GetComponent(typeof(TargetBehavior)) as TargetBehavior).Scored = true;
			(transform.Find("visual")).renderer.material.mainTexture = LanternUnlit;
			(transform.Find("particleSystem")).particleSystem.Stop();
			}
	}
	
	public virtual void Hit (){
	// A hit stops the particles and blocks later breaking, but leaves the texture lit.
	breakable = false;
	(transform.Find("particleSystem")).particleSystem.Stop();
	}
}
