/*
 * When the dragged chick enters this trigger, it is locked onto targetChick, the next button
 * rises, the hand hint hides, and the chick is parented under the object kept across scenes. One
 * second later the two wheels turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecorationTrigger : MonoBehaviour {
	

	void OnTriggerEnter(Collider col){
	// Disabling the collider and removing Drag stops further trigger hits and further dragging.
	col.gameObject.GetComponent<BoxCollider> ().enabled = false;
		Destroy (col.gameObject.GetComponent<Drag> ());
		col.gameObject.transform.position = GameObject.Find ("targetChick").transform.position;
		iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1f,"easetype","linear","speed",2f));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		col.gameObject.transform.SetParent (GameObject.Find ("MoveToNextScene").transform);
		StartCoroutine (trolly ());
	}
	/// <summary>
	/// Waits one second, then rotates both wheels by -90 degrees on z.
	/// </summary>
	IEnumerator trolly(){
		yield return new WaitForSeconds (1f);
		iTween.RotateBy (GameObject.Find ("wheel"), iTween.Hash ("z",-90,"speed",50f,"easetype",iTween.EaseType.linear));
		iTween.RotateBy (GameObject.Find ("wheel (1)"), iTween.Hash ("z",-90,"speed",50f,"easetype",iTween.EaseType.linear));

	}
}
