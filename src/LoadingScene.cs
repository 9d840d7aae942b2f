/*
 * Shows the loading screen briefly, then loads the scene whose build index nextSceneScript stored
 * in SceneNumber.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {
	public static int SceneNumber;

	void Start () {
		StartCoroutine (LoadNextScene ());
	}

	IEnumerator LoadNextScene () {
		yield return new WaitForSeconds (2f);
		SceneManager.LoadScene (SceneNumber);
	}
}
