/*
 * Handles every contact in the washing sequence. The same script sits on several objects and
 * branches on this object's name and the other object's tag. An egg reaching eggCollider stops the
 * line and pulses the shampoo button. Each tool, once clicked out and dragged, counts hits on its
 * drops in GameManager. When its count passes a threshold, the tool is put away and the next
 * tool's button is enabled, in the order shampoo, duster, shower, dryer. The dryer's last step
 * restarts the line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chickenSpaTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		// Both colliders are disabled so this egg counts once. EggNumber then names the egg being
		// washed, for example "egg 1" after the first arrival.
		if (col.gameObject.tag =="egg"&&gameObject.name=="eggCollider") {
			GameObject.FindObjectOfType<chickenSpa> ().StopLine ();
			GameObject.Find ("shampooButton").GetComponent<BoxCollider> ().enabled = true;
			iTween.ScaleTo (GameObject.Find ("shampooButton"), iTween.Hash ("x", 1.1,"y",1.1f,"easetype","linear","speed",1f,"looptype","pingPong"));
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.EggNumber++;
		}
		// Each shampoo drop counts once. ShowShampooParticle finishes the step when the count
		// passes 6, which is the seventh hit from zero.
		if (col.gameObject.tag=="shampooDrops"&&gameObject.name=="shampoo") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			StartCoroutine (ShowShampooParticle (col.gameObject));
			GameManager.Instance.shampocount++;
		}
		if (col.gameObject.tag=="soapbubble"&&gameObject.name=="duster") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.Soapcount++;
			StartCoroutine (ShowSoapParticle (col.gameObject));
		}
		// Dirt objects keep their colliders enabled until the lines below run, and each hit
		// advances dirtcount.
		if (col.gameObject.tag=="dirt"&&gameObject.name=="shower") {

			// The coroutine runs up to its first yield before dirtcount is incremented on the next
			// line, so its check sees the old count. With a start of 0, the fifth hit sees 4 and
			// finishes the step.
			StartCoroutine (HideDirtshampp (GameObject.Find ("egg "+GameManager.Instance.EggNumber)));
			GameManager.Instance.dirtcount++;
			// Every dirt hit also fades the first eight children of the egg's fourth child to full
			// alpha, and the dirt itself to full alpha over four seconds.
			FadeOutDrops (GameObject.Find ("egg " + GameManager.Instance.EggNumber).transform.GetChild (3).gameObject, 8, 1);
			iTween.FadeTo (col.gameObject, iTween.Hash ("a",1f,"easetype","linear","time",4f));
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
		// Each water drop counts once and fades out over six seconds. The seventh drop starts the
		// finishing coroutine.
		if (col.gameObject.tag=="waterDrop"&&gameObject.name=="dryer") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.WaterCount++;
			GameObject.Find("rubbing").GetComponent<AudioSource>().Play ();
			iTween.FadeTo (col.gameObject, iTween.Hash ("a",0f,"easetype","linear","time",6f));
			if (GameManager.Instance.WaterCount==7) {
				StartCoroutine ("MoveLinesFarward");
			}

		}
	
	}
	/// <summary>
	/// Waits six seconds, matching the last drop's fade, then removes Drag, sends the dryer away
	/// and resets WaterCount. After two more seconds it restarts the conveyor, which re-enables
	/// eggCollider for the next egg.
	/// </summary>
	IEnumerator MoveLinesFarward(){
		yield return new WaitForSeconds (6f);
		Destroy (GameObject.Find ("dryer").GetComponent<Drag> ());
		iTween.MoveTo (GameObject.Find ("dryer"), iTween.Hash ("x",0.75,"y",-5.4,"easetype","linear","speed",3f));
		GameManager.Instance.WaterCount = 0;
		yield return new WaitForSeconds (2f);
		GameObject.FindObjectOfType<chickenSpa> ().MoveLine ();
	}

	/// <summary>
	/// obj is the current egg. On the finishing hit, the drops under children 1 and 2 (their first
	/// 5 and 28 children) fade fully out. On earlier hits they fade only to 0.3. After seven
	/// seconds, the shower is put away, its sound and particles stop, and the dryer button pulses
	/// and is enabled.
	/// </summary>
	IEnumerator HideDirtshampp(GameObject obj){
		print ("DirtCount is "+GameManager.Instance.dirtcount);
		GameObject.Find ("showersound").GetComponent<AudioSource>().Play ();
		if (GameManager.Instance.dirtcount>=4) {
			yield return new WaitForSeconds (0.1f);
			FadeOutDrops (obj.transform.GetChild (1).gameObject, 5,0);
			FadeOutDrops (obj.transform.GetChild (2).gameObject, 28,0);
			yield return new WaitForSeconds (7f);
			Destroy (GameObject.Find ("shower").GetComponent<Drag> ());
			GameObject.Find ("showersound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("shower").GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x",0.75,"y",-5.7,"easetype","linear","speed",3f));
			GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
			iTween.ScaleTo (GameObject.Find("dryerButton"),iTween.Hash	("x",1.1,"y",1.1,"easetype","linear","speed",1.0,"looptype","PingPong"));
			GameObject.Find ("dryerButton").GetComponent<BoxCollider> ().enabled=true;
			GameManager.Instance.dirtcount = 0;
		} else {
			// A zero-second wait still defers the partial fade to a later frame.
			yield return new WaitForSeconds (0f);
			FadeOutDrops (obj.transform.GetChild (1).gameObject, 5, 0.3f);
			FadeOutDrops (obj.transform.GetChild (2).gameObject, 28, 0.3f);
		}
	}

 	/// <summary>
 	/// Once more than 25 bubbles are hit, the first eight drops under the egg's first child fade
 	/// out. Four seconds later, the duster is put away and the shower button is enabled. Every
 	/// bubble, finishing or not, fades back to full alpha 0.3 seconds after the hit.
 	/// </summary>
 	IEnumerator ShowSoapParticle(GameObject soapBubble){
		GameObject.Find ("rubbing").GetComponent<AudioSource>().Play ();
		if (GameManager.Instance.Soapcount>25) {

			FadeOutDrops (GameObject.Find ("egg "+GameManager.Instance.EggNumber).transform.GetChild(0).gameObject, 8,0);
			yield return new WaitForSeconds (4f);
			Destroy (GameObject.Find ("duster").GetComponent<Drag> ());
			GameObject.Find ("rubbing").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("duster").GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("duster"), iTween.Hash ("x",0.79,"y",-5.4f,"easetype","linear","speed",4f));
			GameObject.Find ("showerButton").GetComponent<BoxCollider> ().enabled=true;
			iTween.ScaleTo (GameObject.Find("showerButton"),iTween.Hash	("x",1.1,"y",1.1,"easetype","linear","looptype","PingPong"));
			GameManager.Instance.Soapcount=0;
		}
		yield return new WaitForSeconds (0.3f);
		iTween.FadeTo (soapBubble,iTween.Hash("a",1f,"time",3f,"easetype","linear"));

	}
	/// <summary>
	/// Fades the first end children of drops to alpha over four seconds, so drops must have at
	/// least end children.
	/// </summary>
	void FadeOutDrops(GameObject drops,int end,float alpha){
		for (int i = 0; i < end; i++) {
			iTween.FadeTo (drops.transform.GetChild (i).gameObject, iTween.Hash ("a", alpha, "time", 4f,"easetype","linear"));

		}
	}
	/// <summary>
	/// Once more than 6 drops are hit, waits three seconds, puts the shampoo away, stops its sound
	/// and particles, and pulses and enables the duster button. Each drop fades back to full alpha
	/// without the soap bubble's delay.
	/// </summary>
	IEnumerator ShowShampooParticle(GameObject shampooDrop){
		GameObject.Find ("shampoosound").GetComponent<AudioSource>().Play ();
		if (GameManager.Instance.shampocount>6) {
			yield return new WaitForSeconds (3f);
			Destroy (GameObject.Find ("shampoo").GetComponent<Drag> ());
			GameObject.Find ("shampoosound").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("shampoo").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Stop ();
			iTween.MoveTo (GameObject.Find ("shampoo"), iTween.Hash ("x",0.79,"y",-5.4f,"easetype","linear","speed",4f));
			iTween.ScaleTo (GameObject.Find("dusterButton"),iTween.Hash	("x",1.1,"y",1.1,"easetype","linear","speed",1.0,"looptype","PingPong"));
			GameObject.Find ("dusterButton").GetComponent<BoxCollider> ().enabled=true;
			GameManager.Instance.shampocount=0;
		}
		iTween.FadeTo (shampooDrop,iTween.Hash("a",1f,"time",3f,"easetype","linear"));


	}
	/// <summary>
	/// Each tool button stops its pulse, returns to scale 1 and disables its own collider so it is
	/// clicked once. It then moves its tool to (2, -0.75) and adds Drag and an enabled collider so
	/// the tool can hit drops.
	/// </summary>
	void OnMouseDown(){
		if (gameObject.name =="shampooButton") {
			iTween.Stop (gameObject);
			ScaleToOriginal (gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shampoo"), iTween.Hash ("x",2,"y",-0.75,"easetype","linear","speed",3f));
			GameObject.Find ("shampoo").AddComponent<Drag> ();
			GameObject.Find ("shampoo").GetComponent<BoxCollider> ().enabled = true;
		}
		if (gameObject.name =="dusterButton") {
			iTween.Stop (gameObject);
			ScaleToOriginal (gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("duster"), iTween.Hash ("x",2,"y",-0.75,"easetype","linear","speed",3f));
			GameObject.Find ("duster").AddComponent<Drag> ();
			GameObject.Find ("duster").GetComponent<BoxCollider> ().enabled = true;
		}
		if (gameObject.name =="showerButton") {
			iTween.Stop (gameObject);
			ScaleToOriginal (gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x",2,"y",-0.75,"easetype","linear","speed",3f));
			GameObject.Find ("shower").AddComponent<Drag> ();
			GameObject.Find ("shower").GetComponent<BoxCollider> ().enabled = true;
		}
		if (gameObject.name =="dryerButton") {
			iTween.Stop (gameObject);
			ScaleToOriginal (gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("dryer"), iTween.Hash ("x",2,"y",-0.75,"easetype","linear","speed",3f));
			GameObject.Find ("dryer").AddComponent<Drag> ();
			GameObject.Find ("dryer").GetComponent<BoxCollider> ().enabled = true;
		}
	}
	/// <summary>
	/// A 0.1-second tween back to unit scale, run after iTween.Stop has cancelled the looping
	/// pulse.
	/// </summary>
	void ScaleToOriginal(GameObject obj){
		iTween.ScaleTo (obj, iTween.Hash ("x",1,"y",1,"time",0.1f));
	}
}
