/*
 * Runs the throwing game: each frame it matches the hero's worn-item textures to names saved in
 * PlayerPrefs. While a round is active, it aims the thrower at the mouse, charges force while the
 * left button is held, throws on release, calls Spawn on a randomized timer and starts EndGame at
 * three faults. Score, faults, combo, level and force are static fields shared with other code,
 * and the text displays are refreshed from them every frame. currentlyThrowing starts true, so
 * nothing is aimed, thrown or spawned until StartGame clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ThrowingController : MonoBehaviour {

	public GameObject[] specials_level1;
	public GameObject[] specials_level2;
	public GameObject[] specials_level3;
	[System.NonSerialized]
	public static int FaultsMade = 0;
	[System.NonSerialized]
	public static int Score = 0;
	[System.NonSerialized]
	public static int Combo = 1;
	[System.NonSerialized]
	public static int Level = 1;

	/// <summary>
	/// Multiplier on the random spawn delay, set per level just before each spawn.
	/// </summary>
	private float SpawnSpeed = 1f;

	private GameObject Thrower = null;
	private GameObject AxeDisplay = null;
	private GameObject ThrowingDisplay = null;
	private GameObject FaultDisplay = null;
	private GameObject ScoreDisplay = null;
	private GameObject ForceDisplay = null;
	private GameObject ComboDisplay = null;
	private bool currentlyThrowing = true;
	/// <summary>
	/// Time.time at which the next spawn fires.
	/// </summary>
	private float SpawnTimer =  0;
	[System.NonSerialized]
	public static float CurrentForce = 0f;
	private GameObject Menu = null;
	private GameObject Gui = null;

	public Transform HeroVisual = null;
	public AudioClip[] ThrowingAudio = null;
	public AudioClip AudioGameStart = null;
	public AudioClip AudioGameEnd = null;

	public Texture[] Items = null;

	public virtual void Start() {
		Application.targetFrameRate = 60;
		Thrower = transform.Find("Thrower").gameObject;
		
		// These lookups come before the GUI is hidden, because GameObject.Find only returns active
		// objects.
		FaultDisplay = GameObject.Find("Fault display");
		ScoreDisplay = GameObject.Find("Score display");
		ForceDisplay = GameObject.Find("Force display");
		ComboDisplay = GameObject.Find("Combo display");
		Menu = GameObject.Find("Menu");
		Gui = GameObject.Find("GUI");
		Gui.SetActiveRecursively(false);
	}

	public virtual void Update() {
		int i = 0;
		string targetName = null; Renderer targetRender = null;
		// Only Body is left out of the mirroring below.
		List<string> showItemTarget = new List<string>() {"Hat", "Beard", "Body", "Legs"};

		for (i = 0; i < showItemTarget.Count; i++) {
			if (showItemTarget[i] != "Body") {
				// Items sit at half the hero's scale: hero x of 0.8 or -0.8 gives item x of 0.4 or
				// -0.4. These exact float comparisons only hold because the aiming below sets
				// exactly these values.
				if (HeroVisual.localScale.x == 0.8f) {
					if (transform.Find("Item-" + showItemTarget[i]).localScale.x != 0.4f) {
						Vector3 itemScale = transform.Find("Item-" + showItemTarget[i]).localScale;
						itemScale.x = 0.4f;
						transform.Find("Item-" + showItemTarget[i]).localScale = itemScale;
					}
				}
				else if (HeroVisual.localScale.x == -0.8f) {
					if (transform.Find("Item-" + showItemTarget[i]).localScale.x != -0.4f) {
						Vector3 itemScale = transform.Find("Item-" + showItemTarget[i]).localScale;
						itemScale.x = -0.4f;
						transform.Find("Item-" + showItemTarget[i]).localScale = itemScale;
					}
				}
				
			}
			
			// On a name mismatch, Items is searched for a texture with the saved name; if none
			// matches, the renderer keeps its texture and the search repeats every frame.
			if (PlayerPrefs.GetString("Wearing_" + showItemTarget[i]) != transform.Find("Item-" + showItemTarget[i]).renderer.material.mainTexture.name) {
				targetName = PlayerPrefs.GetString("Wearing_" + showItemTarget[i]);
				targetRender = transform.Find("Item-" + showItemTarget[i]).renderer;
				foreach(Texture item in Items) {
					if (item.name == targetName) {
						targetRender.material.mainTexture = item;
						transform.Find("Item-" + showItemTarget[i]).renderer.enabled = true;
						break;
					}
				}
			}
		}

		if (currentlyThrowing == false) {
			Vector3 fireTarget = new Vector3(0f, 0f, 0f);
			Vector3 mousePos = Input.mousePosition;
			// Raises the aim by a ninth of the mouse height, so a mouse y of 90 aims as if it were
			// 100.
			mousePos.y = mousePos.y + (mousePos.y/9);
			Ray r = Camera.main.ScreenPointToRay(mousePos);
			// The mouse ray is intersected with the z = 0 plane to get the world point the thrower
			// faces.
			var plane = new Plane(Vector3.forward, Vector3.zero);
			var dist = 0f;

			// The hero faces right when the mouse is on the right half of the screen, otherwise
			// mirrored.
			if (Input.mousePosition.x > Screen.width/2) {
				Vector3 heroScale = HeroVisual.localScale;
				heroScale.x = 0.8f;
				HeroVisual.localScale = heroScale;
			}
			else {
				Vector3 heroScale = HeroVisual.localScale;
				heroScale.x = -0.8f;
				HeroVisual.localScale = heroScale;
			}

			if (plane.Raycast(r, out dist)) {
				fireTarget = r.GetPoint(dist);

				Thrower.transform.LookAt(fireTarget);
			}
			// Charging adds 1.5 per second, so from 0 it takes about a third of a second; a step
			// can pass 0.5 (0.49 + 0.025 = 0.515) and is clamped on the next frame.
			if (Input.GetMouseButton(0)) {
				if (CurrentForce < 0.5f)
					CurrentForce += (Time.deltaTime * 1.5f);
				else if (CurrentForce > 0.5f)
					CurrentForce = 0.5f;			
			}
			if (Input.GetMouseButtonUp(0)) {
				// Throw sets currentlyThrowing before its first yield, so no further input is read
				// until it finishes.
				StartCoroutine(Throw());
			}
			
			//Continual and timed spawn controller
			if (SpawnTimer < Time.time) {
				// Each level resets the base delay, which undoes the decrease below. The
				// shortening therefore only acts within a single spawn, and a Level outside 1 to 3
				// keeps the last value.
				if (Level == 1) SpawnSpeed = 1.5f;
				else if (Level == 2) SpawnSpeed = 1.25f;
				else if (Level == 3) SpawnSpeed = 1f;

				Spawn();
				// The int overload excludes the upper bound, so this is 1 or 2 at even odds; at
				// Level 2 the delay is 1.25 to 1.875 s or 2.5 to 3.75 s.
				int spawnType = Random.Range(1,3);
				if (spawnType == 1) {
					SpawnTimer = Time.time + Random.Range(1f, 1.5f) * SpawnSpeed;
				}
				else if(spawnType == 2) {
					SpawnTimer = Time.time + Random.Range(2f, 3f) * SpawnSpeed;
				}
				if (SpawnSpeed > 0.2f) SpawnSpeed -= 0.025f;
			}

			//When you mess up too often it's game over
			if (FaultsMade >= 3) {
				// EndGame sets currentlyThrowing before its first yield, so this branch starts it
				// only once per round.
				StartCoroutine(EndGame());
			}
		}
		
		//GUI
		int percentForce = (int) (CurrentForce * 2 * 100);

		// Text is only written when it differs from the current value.
		if (FaultDisplay.GetComponent<TextMesh>().text != FaultsMade.ToString())
			FaultDisplay.GetComponent<TextMesh>().text = FaultsMade + "";

		if (ScoreDisplay.GetComponent<TextMesh>().text != Score.ToString())
			ScoreDisplay.GetComponent<TextMesh>().text = Score + "";
		
		if (ForceDisplay.GetComponent<TextMesh>().text != percentForce.ToString())
			ForceDisplay.GetComponent<TextMesh>().text = percentForce + "%";
		
		if (ComboDisplay.GetComponent<TextMesh>().text != Combo.ToString())
			ComboDisplay.GetComponent<TextMesh>().text = Combo + "x";
	}

	public virtual void Spawn() {
		Vector3 startPos = new Vector3(100, 100, 100);

		if (Level == 1) {
			// Level 1 gives Barrel 10 percent, then a second roll splits the rest into RedTit 85.5
			// and Pigeon 4.5 percent; other levels outside 1 to 3 spawn nothing.
			if (Random.Range(0f, 1f) <= 0.1f) {
				Instantiate(Resources.Load("Barrel"), startPos, Quaternion.identity);
			}
			else if (Random.Range(0f, 1f) <= 0.950f) {
				Instantiate(Resources.Load("Bird-RedTit"), startPos, Quaternion.identity);
			}
			else {
				Instantiate(Resources.Load("Bird-Pigeon"), startPos, Quaternion.identity);
			}
		}
		else if (Level == 2) {
			// The second roll runs only when the first fails, so a Lantern appears with 0.1 + 0.9
			// × 0.666 ≈ 70 percent, in addition to one Barrel or bird below.
			if (Random.Range(0f, 1f) <= 0.1f || Random.Range(0f, 1f) <= 0.666f) {
				Instantiate(Resources.Load("Lantern"), startPos, Quaternion.identity);
			}
			if (Random.Range(0f, 1f) <= 0.1f) {
				Instantiate(Resources.Load("Barrel"), startPos, Quaternion.identity);
			}
			else if (Random.Range(0f, 1f) <= 0.5f) {
				Instantiate(Resources.Load("Bird-RedTit"), startPos, Quaternion.identity);
			}
			else {
				Instantiate(Resources.Load("Bird-Pigeon"), startPos, Quaternion.identity);
			}

		}
		else if (Level == 3) {
			// Balloon odds are 0.05 + 0.95 × 0.666 ≈ 68 percent; then Barrel 5, RedTit 23.75 and
			// Pigeon 71.25 percent.
			if (Random.Range(0f, 1f) <= 0.05f || Random.Range(0f, 1f) <= 0.666f) {
				Instantiate(Resources.Load("Balloon"), startPos, Quaternion.identity);
			}
			if (Random.Range(0f, 1f) <= 0.05f) {
				Instantiate(Resources.Load("Barrel"), startPos, Quaternion.identity);
			}
			else if (Random.Range(0f, 1f) <= 0.25f) {
				Instantiate(Resources.Load("Bird-RedTit"), startPos, Quaternion.identity);
			}
			else {
				Instantiate(Resources.Load("Bird-Pigeon"), startPos, Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Plays the throw animation and a random clip, takes an Axe from the pool at the thrower, then
	/// after 0.025 to 0.1 s clears the force and reopens input; CurrentForce keeps the charged
	/// value until that wait ends.
	/// </summary>
	public virtual IEnumerator Throw() {
		currentlyThrowing = true;
		transform.Find("visual").SendMessage("Play1", SendMessageOptions.DontRequireReceiver);
		audio.PlayOneShot(ThrowingAudio[Random.Range(0, ThrowingAudio.Length)]);
		transform.GetComponent<ObjectPool>().GetObjectForType("Axe", Thrower.transform, false);
		yield return new WaitForSeconds(Random.Range(0.025f, 0.1f));
		CurrentForce = 0;
		currentlyThrowing = false;

		yield break;
	}

	/// <summary>
	/// Resets faults, score and spawn speed but not Combo or Level, then after 0.1 s opens input
	/// and schedules the first spawn 1.5 to 2.5 s later.
	/// </summary>
	public virtual IEnumerator StartGame() {
		audio.PlayOneShot(AudioGameStart);
		Menu.SetActiveRecursively(false);
		Gui.SetActiveRecursively(true);
		FaultsMade = 0;
		Score = 0;
		SpawnSpeed = 1f;
		yield return new WaitForSeconds(.1f);

		currentlyThrowing = false;
		SpawnTimer = Time.time + Random.Range(1.5f, 2.5f);
		PlayerPrefs.Save();
	}

	public virtual void ScoreSubmit(bool result) {
	}

	/// <summary>
	/// Stops input, tells every Target to Vanish and hides the GUI, then after 1.5 s returns axes
	/// to the Hero's pool before showing the menu and passing Score to TopScore.
	/// </summary>
	public virtual IEnumerator EndGame() {
		audio.PlayOneShot(AudioGameEnd);
		currentlyThrowing = true;
		GameObject[] currentTargets = GameObject.FindGameObjectsWithTag("Target");
			foreach (GameObject target in currentTargets) {
				target.transform.SendMessage("Vanish", SendMessageOptions.DontRequireReceiver);
			}
			Gui.SetActiveRecursively(false);
			yield return new WaitForSeconds(1.5f);
			bool poolingAxes = true;
			// One axe is handled per 0.01 s step, and the loop ends only when GameObject.Find
			// returns no object named Axe.
			while (poolingAxes == true) {
				if (GameObject.Find("Axe")) {
					Transform axe = GameObject.Find("Axe").transform;
					if (axe != null) GameObject.Find("Hero").GetComponent<ObjectPool>().PoolObject(axe.gameObject);
				}
				else {
					poolingAxes = false;
				}
				yield return new WaitForSeconds(0.01f);
			}
			Menu.SetActiveRecursively(true);
			GameObject.Find("TopScore").SendMessage("NewScore", Score, SendMessageOptions.DontRequireReceiver);
			PlayerPrefs.Save();
			yield break;
	}
}
