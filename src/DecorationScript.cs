/*
 * Drives the decoration step. Pulsing buttons invite the player to pick a chain, glasses and a
 * hat, and each choice copies a sprite onto the chick. Once all three GameManager flags are set,
 * the ok button slides into view. SetString must run before any Show method, because the name it
 * stores is the prefix used to find the chosen sprite. Pressing ok makes the body draggable so
 * DecorationTrigger can take it to the next stage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DecorationScript : MonoBehaviour {
	public GameObject chainGrid;
	public GameObject hatGrid;
	public GameObject glassGrid;
	string itemName;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		iTween.ScaleTo (GameObject.Find ("chainButton"), iTween.Hash ("x",1.1,"y",1.1,"easetype","linear","looptype","loop"));
		iTween.ScaleTo (GameObject.Find ("glassesButton"), iTween.Hash ("x",1.1,"y",1.1,"easetype","linear","looptype","loop"));
		iTween.ScaleTo (GameObject.Find ("hatButton"), iTween.Hash ("x",1.1,"y",1.1,"easetype","linear","looptype","loop"));
		// The chick shows the sprite chosen in the spray scene by chickenSpray.OnClickColorButton.
		GameObject.Find ("colored_chick").GetComponent<SpriteRenderer> ().sprite = GameManager.Instance.colorChick_sprite;
		// Kept across scene loads, because DecorationTrigger parents the finished chick under this
		// object so it survives into the next scene.
		DontDestroyOnLoad (GameObject.Find ("MoveToNextScene"));
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.Bottom);
	}
	/// <summary>
	/// Stores the name prefix that ShowChain, ShowGlass and ShowHat combine with their number.
	/// </summary>
	public void SetString(string name){
		itemName = name;
	}

	/// <summary>
	/// The sprite source is the object named by prefix plus number: with prefix "c" and 2, the
	/// object looked up is "c2". The flag feeds the check in Update.
	/// </summary>
	public void ShowChain(int chainNum){
		GameObject.Find ("chainInNeck").GetComponent<SpriteRenderer> ().sprite =  GameObject.Find (itemName+chainNum).GetComponent<SpriteRenderer>().sprite;
		GameManager.Instance.chainDone = true;
	}
	public void ShowGlass(int glassNum){
		GameObject.Find ("glassesOnEyes").GetComponent<SpriteRenderer> ().sprite =  GameObject.Find (itemName+glassNum).GetComponent<SpriteRenderer>().sprite;
		GameManager.Instance.glassdone = true;
	}
	public void ShowHat(int hatNum){
		GameObject.Find ("hatOnHead").GetComponent<SpriteRenderer> ().sprite =  GameObject.Find (itemName+hatNum).GetComponent<SpriteRenderer>().sprite;
		GameManager.Instance.HatDone = true;
	}
	/// <summary>
	/// Enables the body's collider and adds Drag so it can be dragged into DecorationTrigger, shows
	/// the hand hint, and slides ok back down.
	/// </summary>
	public void  OnClickOkButton(){
		GameObject.Find ("body").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("body").AddComponent<Drag> ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("ok"), iTween.Hash ("y", -4.6f,"easetype","linear","speed",2f));
	}
	void Update () {
		// The flags are cleared right after the move, so the tween starts once per complete set
		// instead of every frame. A fresh set of all three choices is needed to raise ok again.
		if (GameManager.Instance.HatDone&&GameManager.Instance.glassdone&&GameManager.Instance.chainDone) {
			iTween.MoveTo (GameObject.Find ("ok"), iTween.Hash ("y", -1f,"easetype","linear","speed",2f));
		GameManager.Instance.HatDone = false;
		GameManager.Instance.chainDone = false;
		GameManager.Instance.glassdone = false;
		}
	}




}
