/*
 * Drives one shop card for a hero clothing item. OnEnable fills in its name, art, and a lock
 * showing the cost. Update swaps the background to CardWearing while PlayerPrefs says the item is
 * worn, and Click buys the item, then toggles wearing it. The slot key comes from which Hero-
 * prefix the art's name contains.
 */
using UnityEngine;

[System.Serializable]
public class ShopCardBehavior : MonoBehaviour {

	public string Name;
	public Texture Art;
	public int Cost;
	public object Type;
	
	public Texture CardNormal;
	public Texture CardWearing;
	
	public AudioClip[] ButtonClick;
	
	public virtual void Update (){
		string item = "" + Art.name;
			string wearing = "";
		
			if(item.Contains("Hero-Beard")){wearing = "Wearing_Beard";}
			else if(item.Contains("Hero-Body")){wearing = "Wearing_Body";}
			else if(item.Contains("Hero-Hat")){wearing = "Wearing_Hat";}
			else if(item.Contains("Hero-Legs")){wearing = "Wearing_Legs";}
			
			// Each slot stores one item name, so only the worn card in each slot shows
			// CardWearing.
			if(PlayerPrefs.GetString(wearing) == item){
				if((transform.Find("background")).renderer.material.mainTexture != CardWearing){
					(transform.Find("background")).renderer.material.mainTexture = CardWearing;
				}
			}
			else if(PlayerPrefs.GetString(wearing) != item){
				if((transform.Find("background")).renderer.material.mainTexture != CardNormal){
					(transform.Find("background")).renderer.material.mainTexture = CardNormal;
				}
			}
	}
	
	public virtual void OnEnable (){
		if((transform.Find("name").GetComponent(typeof(TextMesh)) as TextMesh).text != Name){
			(transform.Find("name").GetComponent(typeof(TextMesh)) as TextMesh).text = Name;
		}
		if((transform.Find("item")).renderer.material.mainTexture != Art){
			(transform.Find("item")).renderer.material.mainTexture = Art;
		}
		
		if(PlayerPrefs.GetInt(Art.name + "_unlocked")==0){
			(transform.Find("lock")).gameObject.SetActiveRecursively(true);
			(transform.Find("lock").transform.Find("cost").GetComponent(typeof(TextMesh)) as TextMesh).text = Cost + "";
		}
		else{
			(transform.Find("lock")).gameObject.SetActiveRecursively(false);
		}
		
		
		// Each call adds a tilt of up to half a degree, and Click also calls this method.
		transform.Rotate(0,0,Random.Range(-.5f,.5f));
	}
	
	public virtual void Click (){
		audio.PlayOneShot(ButtonClick[Random.Range(0,ButtonClick.Length)]);
		
		string item = "" + Art.name;

		if(PlayerPrefs.GetInt(item + "_unlocked")==0){
			if(Coins.Amount >= Cost){			
				Coins.Amount -= Cost;
				
				PlayerPrefs.SetInt(item + "_unlocked",1);
				// Re-running OnEnable hides the lock right after the purchase.
				OnEnable();
				PlayerPrefs.Save();
			}
			
			else{
				Debug.Log("Not enough coins!");
			}
		}
		
		// A purchase falls through to here, so buying also puts the item on. For example, Cost 300
		// with 500 coins leaves 200 coins and the item worn.
		if(PlayerPrefs.GetInt(Art.name + "_unlocked")==1){
			string wearing = "";
			
			if(item.Contains("Hero-Beard")){wearing = "Wearing_Beard";}
			else if(item.Contains("Hero-Body")){wearing = "Wearing_Body";}
			else if(item.Contains("Hero-Hat")){wearing = "Wearing_Hat";}
			else if(item.Contains("Hero-Legs")){wearing = "Wearing_Legs";}
			else{Debug.LogError("UNABLE TO PROCESS ITEM");}
			
			// Clicking the worn item again takes it off by storing Hero-Empty.
			if(PlayerPrefs.GetString(wearing) == item){
				PlayerPrefs.SetString(wearing,"Hero-Empty");
			}
			else{
				PlayerPrefs.SetString(wearing,item);
			}
			
			print("" + PlayerPrefs.GetString(wearing));
		}
	}
}
