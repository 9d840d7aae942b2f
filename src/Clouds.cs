/*
 * Moves this object linearly to x 9 at its own height, looping forever.
 */
using UnityEngine;

public class Clouds : MonoBehaviour {
	
void Start () {
		Vector3 moveTo = new Vector3 (9f, gameObject.transform.position.y, 0);
		iTween.MoveTo (gameObject,iTween.Hash("position",moveTo,"easetype","linear","speed",1.5f,"looptype","loop"));
	}
}
