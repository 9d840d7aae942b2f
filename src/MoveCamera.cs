/*
 * Pans the main camera while a named button is held: forward heads to x 4, backward to x -5.5, and
 * release stops it where it is.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

	void OnMouseDown () {
		if (this.gameObject.name == "farwardButton") {
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x",4f,"easetype", "linear","speed",3f));
		}
		if (this.gameObject.name == "BackwardButton") {
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", -5.5,"easetype", "linear","speed",3f));
		}
	}
	void OnMouseUp(){
		iTween.Stop(GameObject.Find("Main Camera"));
	}
}
