/*
 * Runs the feeding scene: five hens of the chosen kind wait off screen, and each in turn walks up
 * to wait by the feeder until it is tapped; feefingMouseDown feeds it and asks for the next.
 */
using UnityEngine;

public class feedingHen : MonoBehaviour {
	public GameObject[] HenPrefab;
	GameObject[] hens;

	void Start () {
		Camera.main.aspect = 1.5f;
		GameManager.Instance.henFeeded = 0;
		GameManager.Instance.insect = 0;
		hens = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			hens [i] = Instantiate (HenPrefab [GameManager.Instance.henNumber]);
			hens [i].AddComponent<feefingMouseDown> ();
			hens [i].GetComponent<BoxCollider> ().enabled = false;
		}
		MoveHentoTarget ();
	}

	public void MoveHentoTarget () {
		int next = GameManager.Instance.henFeeded;
		if (next > 0) {
			iTween.MoveTo (hens [next - 1], iTween.Hash ("x", 12f, "easetype", "linear", "time", 4f));
		}
		iTween.MoveTo (hens [next], iTween.Hash ("x", -4f, "y", -0.584f, "easetype", "linear", "time", 3f));
		hens [next].GetComponent<BoxCollider> ().enabled = true;
	}
}
