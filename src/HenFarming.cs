/*
 * Runs the farming scene: brings the chosen hen in, one at a time. Each hen's farmingMove walks it
 * in and, once it is tapped away, asks for the next hen until five have come.
 */
using UnityEngine;

public class HenFarming : MonoBehaviour {
	public GameObject[] HenPrefab;

	void Start () {
		Camera.main.aspect = 1.5f;
		GameManager.Instance.henCounter = 0;
		InitilizeHens ();
	}

	public void InitilizeHens () {
		Instantiate (HenPrefab [GameManager.Instance.henNumber]);
		GameManager.Instance.henCounter++;
	}
}
