/*
 * Runs the washing scene's conveyor. MoveLine slides the line, spins 18 bolts and plays the belt
 * sound. StopLine halts them when chickenSpaTrigger sees an egg arrive. At start, every water,
 * soap and shampoo drop fades to invisible so the washing steps can fade them back in, and the egg
 * counter resets. Once four eggs have arrived, the skip button moves up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class chickenSpa : MonoBehaviour {

	void Start () {
		Camera.main.aspect = 1.5f;

		MoveLine ();

		FindAllObjectosOFWaterDrops ();

		GameManager.Instance.EggNumber = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.Bottom);

	}

	public void MoveLine	(){
		// Re-enables eggCollider, which chickenSpaTrigger disables on each egg, so the next egg
		// can be detected.
		GameObject.Find ("eggCollider").GetComponent<BoxCollider> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x",62.5f,"easetype","linear","speed",2f));
		for (int i = 0; i < 18; i++) {
			iTween.RotateBy (GameObject.Find ("bolt (" + i + ")"), iTween.Hash ("z",-45,"speed",300,"easetype","linear","looptype","loop"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play();
	}
	public void StopLine(){
		iTween.Stop (GameObject.Find ("line"));
		for (int i = 0; i < 18; i++) {
			iTween.Stop (GameObject.Find ("bolt (" + i + ")"));

		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop();
	}
	/// <summary>
	/// Scans every GameObject in the scene and fades the three drop tags to alpha 0 in 0.1 seconds.
	/// </summary>
	void FindAllObjectosOFWaterDrops(){
		GameObject[] gos;
		gos = (GameObject[])Object.FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in gos) {
			if (go.tag=="waterDrop"||go.tag=="soapbubble"||go.tag=="shampooDrops") {
				iTween.FadeTo (go, iTween.Hash ("a",0f, "time",0.1f));
			}
		}

	}

	void Update () {
		// This runs every frame, so while the count stays at 4 the move is reissued each frame.
		if (GameManager.Instance.EggNumber==4) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y",-2,"speed",2f,"easetype","linear"));

		}
	
	}



}
