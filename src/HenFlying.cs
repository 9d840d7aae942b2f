/*
 * Added by eggCollection to each hen. A tap on the hen at the post flies it up to its nest and
 * brings the next hen to the post; after the fifth, eggCollection reverses the round.
 */
using UnityEngine;

public class HenFlying : MonoBehaviour {

	void OnMouseDown () {
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		iTween.MoveTo (gameObject, iTween.Hash ("x", -2f + 2.5f * GameManager.Instance.henFly, "y", 2f, "time", 2f, "easetype", "linear"));
		GameManager.Instance.henFly++;
		if (GameManager.Instance.henFly < 5) {
			FindObjectOfType<eggCollection> ().MoveHenToPosition (GameManager.Instance.henFly, -9.2f, -1.96f, 2f);
		} else {
			FindObjectOfType<eggCollection> ().Reverse ();
		}
	}
}
