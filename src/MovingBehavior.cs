/*
 * Moves a target in one of three ways chosen by behavior: a steady local-space slide, a physics
 * throw toward the middle, or a slow rise under a constant upward force.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MovingBehavior : MonoBehaviour {
	
	public enum behaviorFunction{
		MoveX, PhysicsThrowLeftRight, PhysicsMoveUp
	}
	
	public behaviorFunction behavior;
	public Vector3 movementVector = new Vector3(0,0,0);
	
	public virtual void Hit (){
		// Only this component is removed, so a hit target stops moving by script but its object
		// stays.
		Destroy(this);
	}
	
	public virtual IEnumerator Start (){
		if(behavior == behaviorFunction.MoveX){
			movementVector.x *= Random.Range(1f,1.5f);
		}
		else if(behavior == behaviorFunction.PhysicsThrowLeftRight){
			// Resuming on a later frame lets a position set in another Start, such as
			// TargetBehavior's spawn, take effect before x is read.
			yield return typeof(WaitForEndOfFrame);
			
			if(transform.position.x >= 0){
				// Targets at x >= 0 tilt 35 to 44 degrees so that local up leans toward negative
				// x. Targets on the left tilt 310 to 334 degrees, so they lean toward positive x.
				transform.Rotate(0,0,Random.Range(35,45));
			}
			else{
				transform.Rotate(0,0,Random.Range(310,335));
			}
			
			// The launch speed is 25 times 0.75 to 1, which is 18.75 to 25 units per second along
			// the tilted up.
			rigidbody.velocity = transform.TransformDirection(Vector3.up) * 25 * Random.Range(0.75f,1f);
			rigidbody.angularVelocity = transform.TransformDirection(Vector3.forward) * 25 * Random.Range(0.75f,2f);
		}
		else if(behavior == behaviorFunction.PhysicsMoveUp){
			rigidbody.velocity = Vector3.up * 1 * Random.Range(1f,2f);
		}
		
	}
	
	public virtual void Update (){
		if(behavior == behaviorFunction.MoveX){
			transform.Translate(movementVector.x * Time.deltaTime, movementVector.y * Time.deltaTime, movementVector.z * Time.deltaTime);
		}
	}
	
	public virtual void FixedUpdate (){
		if(behavior == behaviorFunction.PhysicsMoveUp){
			rigidbody.AddForce(Vector3.up *3);
		}
	}
}
