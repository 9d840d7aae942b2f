/*
 * Moves this object up to y 2.28 and back, forever, over six-second legs.
 */
using UnityEngine;

public class skyAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("y", 2.28, "easetype", "linear", "time", 6f, "looptype", "pingPong"));
	}
}
