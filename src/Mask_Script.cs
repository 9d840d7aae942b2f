/*
 * Turns on a sprite mask for each object with the matching tag that enters the trigger, counting
 * these hits in GameManager.dotsCount. After more than 185 hits, the next button bounces up.
 */
using UnityEngine;

public class Mask_Script : MonoBehaviour
{
	public GameObject maskToInstintiate;

	bool ch;
	public string Tag_String = "";

	void OnTriggerEnter(Collider col){
		// The collider is disabled so each object counts only once.
		if (col.gameObject.tag == Tag_String) {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<SpriteMask> ().enabled = true;
			GameManager.Instance.dotsCount++;
		}
		// This check runs on every entry, whether the tag matches or not.
		if (GameManager.Instance.dotsCount>185) {
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -1f,"easetype",iTween.EaseType.easeOutBounce,"speed",3f));
		}
	}

}
