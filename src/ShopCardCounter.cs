/*
 * Every 0.111 to 0.333 seconds, counts the active Card-tagged shop cards whose art is flagged
 * unlocked in PlayerPrefs, and shows a result such as 3/8 unlocked.
 */
using UnityEngine;

[System.Serializable]
public class ShopCardCounter : MonoBehaviour {

	public float timer;
	
	public virtual void Update (){
		if(timer < Time.time){
			timer = Time.time + Random.Range(0.111f,0.333f);
			
			
			GameObject[] items = GameObject.FindGameObjectsWithTag("Card");
			int unlocked = 0;
			
			foreach (GameObject x in items){
				if(PlayerPrefs.GetInt((x.GetComponent(typeof(ShopCardBehavior)) as ShopCardBehavior).Art.name + "_unlocked")==1){
					unlocked++;
				}
			}
			
			(GetComponent(typeof(TextMesh)) as TextMesh).text = unlocked + "/" + items.Length + " unlocked";
			
		}
	}
}
