/*
 * Put on each hen by eggCollection.Reverse. A tap flies the hen back off the farm and lets the next
 * hen be tapped; after the fifth the next button comes up.
 */
using UnityEngine;

public class HenFlyBack : MonoBehaviour {

	void OnMouseDown () {
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		iTween.MoveTo (gameObject, iTween.Hash ("x", -16f, "y", -1.96f, "time", 3f, "easetype", "linear"));
		GameManager.Instance.Henback++;
		if (GameManager.Instance.Henback < 5) {
			FindObjectOfType<eggCollection> ().EnableColliderOfHen (GameManager.Instance.Henback);
		} else {
			iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1f, "easetype", "linear", "speed", 2f));
		}
	}
}
