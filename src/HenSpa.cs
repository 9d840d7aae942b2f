/*
 * Runs the hen washing scene, in which five hens ride a conveyor line and are washed one after
 * another with shampoo, shower and soap steps. counter picks the active shampoo object and, minus
 * two, the hen being cleaned. drop stores the first of three shampoo drop numbers and is shared by
 * the dirt-removal coroutines. The shower button branches on GameManager's half and full flags, so
 * ShampooDrops must run before RemoveHalfDirt, and full selects RemoveRemainingDirt. Steps are
 * chained by turning hint hands and colliders back on after delays.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HenSpa : MonoBehaviour
{
	public GameObject[] shampoo;
	public GameObject[] HensPrefab;
	/// <summary>
	/// Spawned hens, indexed 0 to 4 in the order of the hen1 to hen5 markers.
	/// </summary>
	GameObject[] hens;
	/// <summary>
	/// Starts at 1; shampoo[counter] is the active shampoo, and after each ShampooDrops pass
	/// hens[counter - 2] is the hen being cleaned.
	/// </summary>
	int counter;
	int drop;
	void Start ()
	{

		Camera.main.aspect = 1.5f;
		MoveLine ();
		counter = 1;
		// Only the first usable shampoo is shown, and ShampooDrops moves on to the next.
		shampoo [counter].SetActive (true);
		hens = new GameObject[5];
		for (int i = 0; i < 5; i++) {

			hens [i] = Instantiate (HensPrefab [GameManager.Instance.henNumber]);
			// Removes the walking behaviour, so its walking and click handling do not apply to
			// hens in this scene.
			Destroy (hens [i].GetComponent<farmingMove> ());
			hens [i].transform.position = GameObject.Find ("hen" + (i + 1)).transform.position;
			// Parenting to line makes each hen travel with the conveyor that MoveLine moves.
			hens [i].transform.SetParent (GameObject.Find ("line").transform);
			hens [i].transform.GetChild (0).gameObject.GetComponent<Animator> ().enabled = false;
			hens [i].transform.GetChild (1).gameObject.GetComponent<Animator> ().enabled = false;
			if (hens [i].GetComponent<BoxCollider> ()) {
				hens [i].GetComponent<BoxCollider> ().enabled = false;
			}
		}
		// Hides all bubbles and water drops at the start so later steps can fade them in.
		FindAllGameObjectsOfsoapBubbles ();
		GameManager.Instance.henspacount = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.CENTER_BOTTOM);

	}

	public IEnumerator ShampooDrops ()
	{
		// Maps counter to the first of three drops: 1→1, 2→4, 3→7, 4→10, 5→13, that is
		// 3×counter−2. For example, counter 2 scales shampooDrop (4), (5) and (6). Any other value
		// leaves drop equal to counter.
		drop = counter;
		switch (counter) {
		case 1:
			drop = 1;
			break;
		case 2:
			drop = 4;
			break;
		case 3:
			drop = 7;
			break;
			case 4:
			drop = 10;
			break;
			case 5:
			drop = 13;
			break;

		}	
		yield return new WaitForSeconds (1.5f);

		GameObject.Find ("shampooParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("shampooDrop (" + drop + ")"), iTween.Hash ("x", 1, "y", 1, "time", 2.5f, "easetype", "linear"));
		iTween.ScaleTo (GameObject.Find ("shampooDrop (" + (drop + 1) + ")"), iTween.Hash ("x", 1, "y", 1, "time", 2.5f, "easetype", "linear"));
		iTween.ScaleTo (GameObject.Find ("shampooDrop (" + (drop + 2) + ")"), iTween.Hash ("x", 1, "y", 1, "time", 2.5f, "easetype", "linear"));
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("shampooParticle").GetComponent<ParticleSystem> ().Stop ();
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Stop ();
		// Moves on to the next hen. Below 5 the shown shampoo is swapped; at 5 counter still rises
		// to 6, so counter − 2 reaches the fifth hen.
		if (counter < 5) {
			shampoo [counter].SetActive (false);
			counter++;
			shampoo [counter].SetActive (true);
		} else {
			
			print ("Incrimented for the Last ");
			counter++;
		}
		GameObject.Find ("showerButton").GetComponent<Button> ().enabled = true;
		// Makes the next shower press take the RemoveHalfDirt branch.
		GameManager.Instance.half = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
	}

	IEnumerator RemoveHalfDirt ()
	{
		yield return new WaitForSeconds (1f);

		iTween.FadeTo (GameObject.Find ("shampooDrop (" + drop + ")"), iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (GameObject.Find ("shampooDrop (" + (drop + 1) + ")"), iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (GameObject.Find ("shampooDrop (" + (drop + 2) + ")"), iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));

		// counter was already advanced by ShampooDrops, so minus two is the hen just shampooed:
		// counter 2 gives hens[0]. Children 0 and 1 each hold a dirt child, and child 2 is the
		// body dirt.
		GameObject leg1dirt = hens [counter - 2].transform.GetChild (0).GetChild (0).gameObject;
		GameObject leg2dirt = hens [counter - 2].transform.GetChild (1).GetChild (0).gameObject;
		GameObject bodydirt = hens [counter - 2].transform.GetChild (2).gameObject;

		iTween.FadeTo (leg1dirt, iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (bodydirt, iTween.Hash ("a", 0.5, "time", 2.5f, "easetype", "linear"));

		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("hand (2)").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("soap").GetComponent<BoxCollider> ().enabled = true;
	}

	IEnumerator RemoveRemainingDirt ()
	{
		yield return new WaitForSeconds (1f);
		iTween.FadeTo (GameObject.Find ("shampooDrop (" + drop + ")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (GameObject.Find ("shampooDrop (" + (drop + 1) + ")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (GameObject.Find ("shampooDrop (" + (drop + 2) + ")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		Debug.Log ("Hen is : " + (counter - 2));
		GameObject leg1dirt = hens [counter - 2].transform.GetChild (0).GetChild (0).gameObject;
		GameObject leg2dirt = hens [counter - 2].transform.GetChild (1).GetChild (0).gameObject;
		GameObject bodydirt = hens [counter - 2].transform.GetChild (2).gameObject;
		iTween.FadeTo (leg1dirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		iTween.FadeTo (bodydirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		// Uses the same index as the hen, so bubbles (0) goes with hens[0].
		foreach (Transform childs in GameObject.Find("bubbles ("+(counter-2)+")").transform) {
			iTween.FadeTo (childs.gameObject, iTween.Hash ("a", 0f, "time", 3f, "easetype", "linear"));
		}
		yield return new WaitForSeconds (3.5f);
		GameObject.Find ("hand (3)").GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void MoveLine ()
	{
		GameObject.Find ("henCollider").GetComponent<BoxCollider> ().enabled = true;
		// Moves the whole line to x 48 at speed 2; StopLine halts it wherever it is.
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 48f, "easetype", "linear", "speed", 2f));
		// Bolts 0 to 17 spin without end, 45 degrees per loop.
		for (int i = 0; i < 18; i++) {
			iTween.RotateBy (GameObject.Find ("bolt (" + i + ")"), iTween.Hash ("z", -45, "speed", 300, "easetype", "linear", "looptype", "loop"));	

		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play ();
	}

	public void StopLine ()
	{
		iTween.Stop (GameObject.Find ("line"));
		for (int i = 0; i < 18; i++) {
			iTween.Stop (GameObject.Find ("bolt (" + i + ")"));	

		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop ();
	}

	public void OnClickShowerButton ()
	{
		iTween.RotateBy (GameObject.Find ("showerButton"), iTween.Hash ("z", -45, "time", 1f, "easetype", "linear"));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		StartShowerParticle ();
		StartCoroutine (ShowWaterDrops ());

		// Picks the step. half, set by ShampooDrops, fades the dirt halfway, and full fades the
		// rest. With neither flag set, the shampoo is made clickable after a delay. Each flag is
		// cleared once it has been used.
		if (GameManager.Instance.half == true) {
			StartCoroutine (RemoveHalfDirt ());
			GameManager.Instance.half = false;

		} else if (GameManager.Instance.full == true) {
			StartCoroutine (RemoveRemainingDirt ());
			GameManager.Instance.full = false;
		} else {
			StartCoroutine (EnableShampooboxCollider ());
		}


	}

	IEnumerator StopParticle ()
	{
		yield return new WaitForSeconds (4f);
		GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("shower_sound").GetComponent<AudioSource> ().Stop ();
	}

	void StartShowerParticle ()
	{	
		GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("shower_sound").GetComponent<AudioSource> ().Play ();

		// Stops the shower effect and its sound 4 seconds after they start.
		StartCoroutine ("StopParticle");
	}

	IEnumerator EnableShampooboxCollider ()
	{
		yield return new WaitForSeconds (5f);
		// Uses the current counter, so the box that becomes clickable is the shampoo being shown.
		shampoo [counter].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("hand (1)").GetComponent<SpriteRenderer> ().enabled = true;
	}

	void FindAllGameObjectsOfsoapBubbles ()
	{

		foreach (GameObject items in FindObjectsOfType (typeof(GameObject))) {
			if (items.transform.tag == "soapbubble" || items.transform.tag == "waterDrop") {
				iTween.FadeTo (items, iTween.Hash ("a", 0f, "time", 0.1f));
			}
		}
	}

	public IEnumerator ShowWaterDrops ()
	{
		yield return new WaitForSeconds (2f);
		int start = GameManager.Instance.dropstart;
		// Five drops from dropstart: with the default 1, these are waterDrop (1) to (5).
		int end = start + 4;
		for (int i = start; i <= end; i++) {
			iTween.FadeTo (GameObject.Find ("waterDrop (" + i + ")"), iTween.Hash ("a", 1f, "time", 3f, "easetype", "linear"));
		}
	}
	public IEnumerator DisappearWaterDrops ()
	{
		yield return new WaitForSeconds (.5f);
		int start = GameManager.Instance.dropstart;
		int end = start + 4;
		for (int i = start; i <= end; i++) {
			iTween.FadeTo (GameObject.Find ("waterDrop (" + i + ")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		}
	}

	void Update(){
		// While the count stays at 3, the skip button move is issued again every frame.
		if(GameManager.Instance.henspacount == 3) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -2f, "easetype", "linear", "speed", 2f));
		}
	}
}
