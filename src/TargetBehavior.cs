/*
 * Places a target at a random spawn point for its spawnStyle, counts down its lifetime, and
 * settles it as scored or missed. Start turns TargetLife from seconds into an absolute deadline.
 * Hit awards score, coins and combo through ThrowingController's static fields. Vanish runs once
 * the deadline passes: it releases attached axes, charges a fault for a missed target, and
 * destroys the target.
 */
using UnityEngine;

[System.Serializable]
public class TargetBehavior : MonoBehaviour { 
	public enum Spawning{
		AroundTheScreen, OutsideScreenAlongRightEdge, OutsideScreenOnGroundLeftRight, OutsideScreenBelow
	}
	public Spawning spawnStyle;
	public int TargetScore = 10;
	public int TargetLife = 3;
	public int TargetFaultRemoval = 0;
	public int TargetFaultPenalty = 1;
	private TextMesh Timer;
	public bool Scored;
	
	public AudioClip[] AudioSpawn;
	public AudioClip[] AudioUnscored;
	public AudioClip[] AudioCollision;
	
	public virtual void OnCollisionEnter (Collision collision){
	}
	
	public virtual void Start (){	
		Vector3 spawnLoc = Vector3.zero;
		
		if(spawnStyle == Spawning.AroundTheScreen){
			// The integer Range excludes 4, so it picks the top band, a right strip or a left
			// strip.
			int selected = Random.Range(1,4);
			
			if(selected == 1){
				spawnLoc = new Vector3(Random.Range(-10f,10f),Random.Range(6f,9.5f),0);
			}
			else if(selected == 2){
				spawnLoc = new Vector3(Random.Range(5.5f,10f),Random.Range(0f,9.5f),0);
			}
			else if(selected == 3){
				spawnLoc = new Vector3(Random.Range(-5.5f,-10f),Random.Range(0f,9.5f),0);
			}
		}
		else if(spawnStyle == Spawning.OutsideScreenAlongRightEdge){
			spawnLoc = new Vector3(Random.Range(17f,18f),Random.Range(0f,9.5f),0);
		}
		else if(spawnStyle == Spawning.OutsideScreenOnGroundLeftRight){
			if(Random.Range(0f,1f)<=0.5f){
				spawnLoc = new Vector3(Random.Range(15f,16f),Random.Range(0.2f,1f),0);
			}
			else{
				spawnLoc = new Vector3(Random.Range(-16f,-15f),Random.Range(0.2f,1f),0);
			}
		}
		else if(spawnStyle == Spawning.OutsideScreenBelow){
			if(Random.Range(0f,1f)<=0.5f){
				spawnLoc = new Vector3(Random.Range(3f,10f),-3.8f,0);
			}
			else{
				spawnLoc = new Vector3(Random.Range(-3f,-10f),-3.8f,0);
			}
		}
		
		transform.position = spawnLoc;
		
		if(AudioSpawn.Length > 0){
			audio.PlayOneShot(AudioSpawn[Random.Range(0,AudioSpawn.Length)]);
		}
		
		// For example, TargetLife 3 at Time.time 10.4 becomes (int)13.4 = 13, and Update then
		// shows (int)(13 - 10.4 + 1) = 3.
		TargetLife = (int)(TargetLife + Time.time);
			
		if(transform.Find("Timer")){
			Timer = (transform.Find("Timer").gameObject.GetComponent(typeof(TextMesh)) as TextMesh);
		}
	}
	
	public virtual void Update (){
		if(!Scored){
			int sec = (int)(TargetLife - Time.time + 1);
			
			if(Timer != null){
				string tm = sec + "";
				if(Timer.text != tm){
					Timer.text = tm;
				}
			}
		}
		
		if(TargetLife < Time.time){
			Vanish();
		}
		
	}
	
	public virtual void Hit (){
		// Scored stops a second hit from paying out again.
		if(Scored){return;}
		
		// The cast drops the half, so this adds 2 seconds.
		TargetLife = (int)(TargetLife + 2.5f);
		
		if(Timer != null){
			Timer.text = "!";
		}
		
		if(transform.name.Contains("Balloon")){
			TargetLife = (int)(Time.time + 0.1f);
		}
		
		// This uses integer division: TargetScore 10 at Combo 3 gives 3 coins and 30 points, and
		// then Combo becomes 4.
		Coins.Amount += TargetScore * ThrowingController.Combo/10;
		
		int scored = TargetScore*ThrowingController.Combo;
		ThrowingController.Score += scored;
		ThrowingController.Combo+=1;
		
	(GameObject.Find("TextDisplay").GetComponent(typeof(TextDisplay)) as TextDisplay).DisplayText(transform,"+" + scored ,new Color(1,1,1,0.75f));
		
		Scored = true;
		
		if(ThrowingController.FaultsMade > 0 && TargetFaultRemoval > 0){
			ThrowingController.FaultsMade -= TargetFaultRemoval;
			if(ThrowingController.FaultsMade < 0){ThrowingController.FaultsMade = 0;}
		}
	}
	
	public virtual void Vanish (){
		bool keepLooping = true;
		
		// The loop ends only when no child named Axe remains, so each pass must take one axe out
		// of this transform's children, as clearing parent does.
		while(keepLooping){
			Transform axe = transform.Find("Axe");
			
			if(axe != null){
				if(transform.name.Contains("Balloon")){
					axe.parent = null;
					axe.SendMessage("OnEnable");
				}
				else{
					(GameObject.Find("Hero").GetComponent(typeof(ObjectPool)) as ObjectPool).PoolObject(axe.gameObject);	
				}
			}
			else{
				keepLooping = false;
			}
		}
		
		if(!Scored){
			// A miss adds the penalty and resets Combo to 1 only while fewer than 3 faults are
			// recorded.
			if((ThrowingController.FaultsMade < 3) && TargetFaultPenalty > 0){
				ThrowingController.FaultsMade += TargetFaultPenalty;
				ThrowingController.Combo = 1;
			}
			
			Scored = true;
			
			if(Timer != null){
			Timer.text = "X";
			Timer.renderer.material.color = new Color(1,0.1f,0.1f,1);
			Timer.characterSize = Timer.characterSize * 1.25f;
			}
			
			if(AudioUnscored.Length > 0){
				audio.PlayOneShot(AudioUnscored[Random.Range(0,AudioUnscored.Length)]);
			}
			
			// The object lingers for one second to show the red X. Removing this component at once
			// stops Update from calling Vanish again.
			Destroy(gameObject,1f);
			Destroy(this);
		}
		else{
			Destroy(gameObject);
		}
	}
}
