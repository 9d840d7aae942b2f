/*
 * Runs the title scene, which keeps spawning decorations. One coroutine spawns a random hen with a
 * Clouds component every 4.5 seconds, and another spawns a random feather every second; each
 * restarts itself forever. bgsound is kept across scene loads, and the buttons load the next scene
 * or open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScene : MonoBehaviour {
    public GameObject[] HenPrefab;
    public GameObject[] feather;
    GameObject[] hen;
    int counter;
    int randFeather;
	int randomHen;
	// Use this for initialization
	void Start () {
		Camera.main.aspect=1.5f;

		counter = 0;
        // Five slots are reused in turn: counter wraps to 0, so the sixth hen overwrites slot 0.
        hen = new GameObject[5];
        StartCoroutine(HenGeneration());
        StartCoroutine(FeatherInit());
        DontDestroyOnLoad(GameObject.Find("bgsound"));
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
    }
    IEnumerator HenGeneration() {
		randomHen = Random.Range (0,5);
        hen[counter] = Instantiate(HenPrefab[randomHen]);
		hen [counter].AddComponent<Clouds> ();
        yield return new WaitForSeconds(4.5f);
        counter++;
        if (counter >= hen.Length)
        {
            counter = 0;
        }
        StartCoroutine(HenGeneration());

    }
   
    IEnumerator FeatherInit() {
		// The integer Range excludes 8 and picks 1 to 7, so feather needs at least eight entries.
		randFeather = UnityEngine.Random.Range (1,8);
        Instantiate(feather[randFeather]);
		yield return new WaitForSeconds (1f);
        StartCoroutine(FeatherInit());
    }
    public void OnClickPlay() {
        SceneManager.LoadScene("duckFloating");
    }
    public void OnClickRateUs() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.talmeria.chicken.farm.breeding.game");
    }
    public void OnClikMoreGames() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TalmeRia");
    }
}
