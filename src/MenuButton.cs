/*
 * Runs 3D menu buttons whose buttonFunction picks what Click does: start the game, quit, open or
 * close the shop, or buy and select a level. LoadLevel buttons raycast from the mouse in Update
 * and send Click to whatever they hit, so other buttons reach Click through them. Level unlocks
 * are kept in PlayerPrefs and paid for from Coins.Amount.
 */
using UnityEngine;

[System.Serializable]
public class MenuButton : MonoBehaviour {
	public enum buttonFunction{
		LoadLevel, QuitGame, OpenShop, CloseShop, SetLevel, HighScores
	}
	
	public buttonFunction button;
	public GameObject buttonText;
	public GameObject[] LevelRoots;
	public int Value;
	public GameObject ShopRoot;
		
	private int level2price = 750;
	private int level3price = 2500;
	
	public AudioClip[] ButtonClick;
	
	public virtual void Click (){
		audio.PlayOneShot(ButtonClick[Random.Range(0,ButtonClick.Length)]);
		// While the shop is open, every button except CloseShop only plays its sound, so menu
		// items behind the shop can't act.
		if((ShopRoot != null) && (ShopRoot.active == true) && (button != buttonFunction.CloseShop)){
			print("In shop");
		}
		else{
		
		
			if(button == buttonFunction.LoadLevel){
				GameObject.Find("Hero").SendMessage("StartGame",SendMessageOptions.DontRequireReceiver);
			}
			
			if(button == buttonFunction.QuitGame){
				Application.Quit();
			}
			
			if(button == buttonFunction.OpenShop){
				ShopRoot.SetActiveRecursively(true);
			}
			if(button == buttonFunction.CloseShop){
				ShopRoot.SetActiveRecursively(false);
			}
			
			if(button == buttonFunction.SetLevel){
				// Level 1 is always free, and a locked level 2 or 3 is bought here if there are
				// enough coins. For example, 1000 coins on level 2 leaves 250 and sets
				// Level2Unlocked, while 500 coins changes nothing and the next check fails.
				if((PlayerPrefs.GetInt("Level" + Value + "Unlocked") != 1) && Value != 1){
					if((Value == 2) && (Coins.Amount>= level2price)){
						Coins.Amount-=level2price;
						PlayerPrefs.SetInt("Level2Unlocked",1);
					}
					else if((Value == 3) && (Coins.Amount>= level3price)){
						Coins.Amount-=level3price;
						PlayerPrefs.SetInt("Level3Unlocked",1);
					}
				}
				
				if((PlayerPrefs.GetInt("Level" + Value + "Unlocked") == 1) || Value == 1){
					foreach(GameObject x in LevelRoots){
						x.SetActiveRecursively(false);
					}
					// Value is 1-based, so level 2 shows LevelRoots[1] after every root has been
					// hidden.
					LevelRoots[Value-1].SetActiveRecursively(true);
					ThrowingController.Level = Value;
					GameObject.Find("TopScore").SendMessage("Start",ThrowingController.Score,SendMessageOptions.DontRequireReceiver);
					
					string s = null;
					if(Value == 1){
						s = "Outskirts";
					}
					else if(Value == 2){
						s = "Fields";
					}
					else if(Value == 3){
						s = "Carnival";	
					}
					
					(GameObject.Find("LevelName").GetComponent(typeof(TextMesh)) as TextMesh).text = s;
				}
			}
		}
	}
	
	public virtual void Start (){
	}
	
	public virtual void Update (){
		// A mouse release sends Click to the hit object's components, such as another MenuButton
		// or a ShopCardBehavior.
		if (button == buttonFunction.LoadLevel && Input.GetMouseButtonUp (0)){
    		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
    		RaycastHit hit;
    		
    		if (Physics.Raycast (ray, out hit)) {
    			hit.transform.SendMessage("Click",SendMessageOptions.DontRequireReceiver);
    		}
		} 
		
		else if (button == buttonFunction.LoadLevel){
    		// Without a release, the object under the cursor gets Shake every frame.
    		Ray ray2 = Camera.main.ScreenPointToRay (Input.mousePosition);
    		RaycastHit hit2;
    		
    		if (Physics.Raycast (ray2, out hit2)) {
    			hit2.transform.SendMessage("Shake",SendMessageOptions.DontRequireReceiver);
    		}	
		}
		
		if(button == buttonFunction.LoadLevel && Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
		if(button == buttonFunction.SetLevel){
			if(Value == 2){
				// A locked level button shows its lock child with the price, and once the
				// PlayerPrefs flag is 1 the lock is hidden.
				if(PlayerPrefs.GetInt("Level2Unlocked") != 1){
					(transform.Find("lock")).gameObject.SetActiveRecursively(true);
					(transform.Find("lock").transform.Find("cost").GetComponent(typeof(TextMesh)) as TextMesh).text = level2price + "";
				}
				else{
					(transform.Find("lock")).gameObject.SetActiveRecursively(false);
				}
				
			}
			else if(Value == 3){
				if(PlayerPrefs.GetInt("Level3Unlocked") != 1){
					(transform.Find("lock")).gameObject.SetActiveRecursively(true);
					(transform.Find("lock").transform.Find("cost").GetComponent(typeof(TextMesh)) as TextMesh).text = level3price + "";
				}
				
				else{
					(transform.Find("lock")).gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
}
