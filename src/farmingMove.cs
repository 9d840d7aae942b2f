/*
 * Drives one hen on the farm: on start its dirt is hidden and it walks to x −8.5. Clicking it
 * sends it off to x 11.5, pans the camera, fades its dirt in over about eight seconds, and then
 * returns the camera. Seven seconds after the click, HenFarming spawns the next hen while
 * henCounter is below 5; otherwise the next button slides in instead.
 */
using UnityEngine;
using System.Collections;

public class farmingMove : MonoBehaviour {
	
	void Start () {
		FindAllGameObjectsOfDirt(gameObject);
		Vector3 moveTo = new Vector3 (-8.5f, gameObject.transform.position.y, 0);
		iTween.MoveTo (gameObject,iTween.Hash("position",moveTo,"easetype","linear","speed",1.5f));
		}

	void OnMouseDown(){
		GameObject.Find ("clicksound").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (gameObject, iTween.Hash ("x", 11.5f, "easetype", "linear", "time", 10f));
		iTween.MoveTo (GameObject.Find("Main Camera"), iTween.Hash ("x", 4.7f, "time", 8f, "easetype", "linear"));
		StartCoroutine ("InstiationOfHens");
		// Turning off the collider keeps a second click from starting the sequence again.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		StartCoroutine (ShowDirt (gameObject));
	}

	IEnumerator InstiationOfHens(){
		// Runs 7 seconds after the click, while the 8-second camera pan is still going.
		yield return new WaitForSeconds (7f);
		if (GameManager.Instance.henCounter < 5) {
			FindObjectOfType<HenFarming> ().InitilizeHens ();
		} else {
			Debug.Log ("Done End of the Game ");
			iTween.MoveTo(GameObject.Find("nextButton"),iTween.Hash("y",1f ,"easetype",iTween.EaseType.easeOutBack,"speed",2f));
		}
	}

	IEnumerator ShowDirt(GameObject HenObj){
		GameObject leg1dirt = HenObj.transform.GetChild (0).GetChild (0).gameObject;
		GameObject leg2dirt = HenObj.transform.GetChild (1).GetChild (0).gameObject;
		GameObject bodydirt = HenObj.transform.GetChild (2).gameObject;
		// Dirt fades in three stages: alpha 0.3 over 2 s, then 0.7 over 1 s, then 1 over 1 s, and
		// the camera is sent back 2.5 s after the last.
		yield return new WaitForSeconds (2f);
		iTween.FadeTo (leg1dirt, iTween.Hash ("a",0.3f, "time", 2f, "easetype", "linear"));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a",0.3f, "time", 2f, "easetype", "linear"));
		iTween.FadeTo (bodydirt, iTween.Hash ("a",0.3f, "time", 2f, "easetype", "linear"));
		yield return new WaitForSeconds (2f);
		iTween.FadeTo (leg1dirt, iTween.Hash ("a",0.7f, "time", 1f, "easetype", "linear"));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a",0.7f, "time", 1f, "easetype", "linear"));
		iTween.FadeTo (bodydirt, iTween.Hash ("a",0.7f, "time", 1f, "easetype", "linear"));
		yield return new WaitForSeconds (1.5f);
		iTween.FadeTo (leg1dirt, iTween.Hash ("a",1f, "time", 1f, "easetype", "linear"));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a",1f, "time", 1f, "easetype", "linear"));
		iTween.FadeTo (bodydirt, iTween.Hash ("a",1f, "time", 1f, "easetype", "linear"));
		yield return new WaitForSeconds (2.5f);
		if (GameManager.Instance.henCounter < 5) {
			iTween.MoveTo (GameObject.Find ("Main Camera"), iTween.Hash ("x", -4.8, "speed", 4f, "easetype", "linear"));
		}

	}


	/// <summary>
	/// Makes all three dirt parts transparent almost at once so ShowDirt can fade them in.
	/// </summary>
	void FindAllGameObjectsOfDirt(GameObject HenObj){
		GameObject leg1dirt = HenObj.transform.GetChild (0).GetChild (0).gameObject;
		GameObject leg2dirt = HenObj.transform.GetChild (1).GetChild (0).gameObject;
		GameObject bodydirt = HenObj.transform.GetChild (2).gameObject;
		iTween.FadeTo (leg1dirt, iTween.Hash ("a", 0f, "time", .1f));
		iTween.FadeTo (leg2dirt, iTween.Hash ("a", 0f, "time", .1f));
		iTween.FadeTo (bodydirt, iTween.Hash ("a", 0f, "time", .1f));
	}
}
