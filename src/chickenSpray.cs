/*
 * Runs the spraying scene. The conveyor brings an egg to chickenSprayTirgger, which stops the line
 * and enables the colour buttons. Choosing a colour swaps the spray's colour sprite and particles,
 * recolours the current chick and stores a sprite in GameManager for the decoration scene. Ok then
 * brings the spray in. Next restarts the line, the next button appears when each line move ends,
 * and once four chicks have arrived skip rises.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class chickenSpray : MonoBehaviour {
	/// <summary>
	/// Indexed by colour number. The loop in OnClickColorButton starts at 1, so it never
	/// deactivates index 0.
	/// </summary>
	public GameObject[] sprayParticle;
	public ParticleSystem[] spray;
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		MoveLine ();
		GameManager.Instance.chicks = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.Bottom);
	}

	public void OnClickColorButton(int clr){
		GameObject.Find ("ColorInSpray").GetComponent<SpriteRenderer> ().sprite= GameObject.Find ("spray_color ("+clr+")").GetComponent<SpriteRenderer>().sprite;
		// Every particle from index 1 up is hidden, then only the chosen one is shown, so clr must
		// be a valid index.
		for (int i = 1; i < sprayParticle.Length; i++) {
			sprayParticle [i].SetActive (false);}
			sprayParticle [clr].SetActive (true);
			GameManager.Instance.spray = clr;
			iTween.MoveTo (GameObject.Find ("ok"), iTween.Hash ("y", -1f,"easetype","linear","speed",2f));
		// Recolours the chick numbered by GameManager.chicks, for example "Colored (2)" for the
		// second. colorChick_sprite is always read from "Colored (1)" and is what DecorationScript
		// puts on colored_chick.
		GameObject.Find ("Colored ("+GameManager.Instance.chicks+")").GetComponent<SpriteRenderer>().sprite= GameObject.Find ("colored_"+clr).GetComponent<SpriteRenderer>().sprite;
		GameManager.Instance.colorChick_sprite = GameObject.Find ("Colored (1)").GetComponent<SpriteRenderer> ().sprite;
	}

	/// <summary>
	/// Hides ok and slides the spray in with its collider enabled, so Mask_Script can start
	/// counting hits.
	/// </summary>
	public void OnClickOkButton(){
		
		iTween.MoveTo (GameObject.Find ("ok"), iTween.Hash ("y", -3.8f,"easetype","linear","speed",2f));
		iTween.MoveTo (GameObject.Find ("spray"), iTween.Hash ("x",3.22f,"easetype","linear","speed",2f));
		GameObject.Find ("spray").GetComponent<BoxCollider> ().enabled = true;

	}
	/// <summary>
	/// Resets dotsCount, the hit counter Mask_Script compares against 185, and disables the spray
	/// until ok is pressed again.
	/// </summary>
	public void OnClikNext(){
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -3.8f,"easetype","linear","speed",3f));

		MoveLine ();
		GameManager.Instance.dotsCount = 0;
		GameObject.Find ("spray").GetComponent<BoxCollider> ().enabled = false;
	}


	public void MoveLine(){
		GameObject.Find ("eggCollider").GetComponent<BoxCollider> ().enabled = true;
		// When the line reaches x 63.5, iTween calls NextButtonshowed on this object.
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x",63.5f,"easetype","linear","speed",2f,"OnComplete", "NextButtonshowed", "OnCompleteTarget", gameObject));
		for (int i = 0; i < 18; i++) {
			iTween.RotateBy (GameObject.Find ("bolt (" + i + ")"), iTween.Hash ("z",-45,"speed",300,"easetype","linear","looptype","loop"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play();
	}
	void NextButtonshowed(){
		iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1f,"easetype",iTween.EaseType.easeOutBack,"speed",3f));
	}
	public void JumptoNextScene(){
		
			SceneManager.LoadScene ("12Decoration");
	}
	public void StopLine(){
		iTween.Stop (GameObject.Find ("line"));
		for (int i = 0; i < 18; i++) {
			iTween.Stop (GameObject.Find ("bolt (" + i + ")"));

		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop();
	}

	// Update is called once per frame
	void Update () {
		// Checked every frame, so while chicks stays at 4 the move is reissued each frame.
		if (GameManager.Instance.chicks==4) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y",-2f,"easetype","linear","speed",1f));

		}
		
	}
}
