/*
 * Lets the player drag the object with the mouse, and snaps it back on release to where the drag
 * began. The start position is kept in the shared GameManager slot, and down, move and up events
 * are raised for any listeners. Name and tag checks give certain objects their effects: eggs are
 * raised in sort order, shampoo, shower and spray play particles while held, and the brush tilts.
 */
using System;
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	private bool isDrag;
	private Vector3 screenPoint;
	private Vector3 offset;
    


	/// <summary>
	/// Raised on press, before the start position is stored.
	/// </summary>
	public event Action ActionDownEvent;

	public event Action ActionMoveEvent;

	public event Action ActionUpEvent;


	void OnMouseDown ()
	{
		// Gap between object and cursor in world space, so the object keeps its grab point instead
		// of jumping to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;

		if (this.ActionDownEvent != null)
		{
			this.ActionDownEvent();
		}
			isDrag = true;	
			// OnMouseUp reads this back to return the object here.
			GameManager.Instance.is_old_position = gameObject.transform.position;
			if (gameObject.transform.tag == "egg") {
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 18;
			}
			if (gameObject.transform.name == "shampoo") {
			print ("Shampoo");
				GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Play ();
			}
			if (gameObject.name == "shower") {
				GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Play ();
			}
			if (gameObject.name == "brush") {
				iTween.RotateTo (gameObject, iTween.Hash ("z", -100f, "easetype", "linear", "time", 1f));
					}
		if(gameObject.name=="spray"){
					// Plays the spray effect chosen by GameManager's spray index.
					FindObjectOfType<chickenSpray> ().spray [GameManager.Instance.spray].Play();
		}
		GameObject.Find ("clicksound").GetComponent<AudioSource> ().Play ();
		
	}

	void OnMouseDrag ()
	{

		Vector3 vec3Now = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 pos = Camera.main.ScreenToWorldPoint (vec3Now) + offset;
		transform.position = pos;
		
		if (this.ActionMoveEvent != null)
		{
			this.ActionMoveEvent();
		}
	}

	void OnMouseUp ()
	{ 
		Cursor.visible = true;
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
		gameObject.transform.position = GameManager.Instance.is_old_position;
		if (gameObject.transform.tag == "egg") {
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 6;
		}
		if (gameObject.transform.name == "shampoo") {
			GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Stop ();
		}if (gameObject.name == "shower") {
			GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
		}
		if (gameObject.name == "brush") {
			iTween.RotateTo (gameObject, iTween.Hash ("z", 180f, "easetype", "linear", "time", .1f));
		}
		if(gameObject.name=="spray"){
			FindObjectOfType<chickenSpray> ().spray [GameManager.Instance.spray].Stop();
}

	}
}
