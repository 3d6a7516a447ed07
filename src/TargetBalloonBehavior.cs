/*
 * Keeps a balloon target alive while it is below height 16 by pushing its TargetBehavior deadline
 * five seconds ahead at random intervals, and makes it vanish once it is higher.
 */
using UnityEngine;

[System.Serializable]
public class TargetBalloonBehavior : MonoBehaviour {

	public virtual void OnCollisionEnter (Collision collision){
	}
	
	private float timerUpdate;
	
	public virtual void Hit (){
		// A hit balloon starts falling under gravity.
		rigidbody.useGravity = true;	
	}
	
	public virtual void Start (){
		transform.localScale = transform.localScale * Random.Range(1f,1.5f);
		timerUpdate = Time.time + 0.5f;
	}

	public virtual void Update (){
		
		if(timerUpdate <= Time.time){
			if(GetComponent(typeof(TargetBehavior))){
				if(transform.position.y < 16){	
					(GetComponent(typeof(TargetBehavior)) as TargetBehavior).TargetLife = (int)(Time.time+5);
					timerUpdate = Time.time + Random.Range(0.333f,1.333f);
				}
				
				else{
					(GetComponent(typeof(TargetBehavior)) as TargetBehavior).Vanish();
					// The far-off timer keeps Vanish from being called again.
					timerUpdate = Time.time + 9999999;
				}
			}
		}
	}
}
