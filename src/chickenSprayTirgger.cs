/*
 * When an egg reaches this trigger, both colliders are disabled, the conveyor stops, colour
 * buttons 1 to 5 are enabled, and the chick counter rises.
 */
using UnityEngine;

public class chickenSprayTirgger : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag =="egg") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.FindObjectOfType<chickenSpray> ().StopLine ();
			for (int i = 1; i <= 5; i++) {
				
				GameObject.Find ("color ("+i+")").GetComponent<UnityEngine.UI.Button> ().enabled =true;
			}
			// chicks selects which "Colored (n)" sprite chickenSpray recolours next.
			GameManager.Instance.chicks++;
		}
	}

}
