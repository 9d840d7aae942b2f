/*
 * Blinks by toggling the closeEye sprite on a fixed pattern of waits (1, 0.5, 1, 0.2, 2 and 1
 * seconds, 5.7 in total). It then starts the same coroutine again, so the pattern repeats while
 * the object is active.
 */
using UnityEngine;
using System.Collections;

public class closeEyes : MonoBehaviour {
	public GameObject closeEye;
	 void Start () {
		StartCoroutine ("CloseEyesAnimation");
	}
	IEnumerator CloseEyesAnimation(){
		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.2f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (2f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f);
		StartCoroutine(CloseEyesAnimation());

	}
}
