/*
 * Stores the chosen scene number in a static field, which survives the scene load, then opens
 * LoadingScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextSceneScript : MonoBehaviour {

    public void OnClickNextButtoN(int sceneNumber)
    {
        LoadingScene.SceneNumber = sceneNumber;
        SceneManager.LoadScene("LoadingScene");
    }
}
