/*
 * Sets up the hen scene. It pans the main camera, spawns five hens from the prefab chosen by
 * GameManager.henNumber, and walks the first hen to a fixed point. Each hen moves through
 * MoveHenToPosition, whose coroutine waits out the move, then freezes the leg animations and turns
 * on the hen's collider so it can be clicked. Reverse swaps every hen's HenFlying component for
 * HenFlyBack and sets GameManager.flyBack. EnableColliderOfHen takes an index from 0 to 4.
 */
using UnityEngine;
using System.Collections;

public class eggCollection : MonoBehaviour {

    public GameObject[] HenPrefab;
    /// <summary>
    /// Holds the five spawned hens; every method indexes into it, so any index above 4 throws.
    /// </summary>
    GameObject[] hens;

    public GameObject tray;

	// Use this for initialization
	void Start () {

        Camera.main.aspect = 1.5F;
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("x", -5.5, "easetype", "linear", "speed", 2f));

        GameManager.Instance.henFly = 0;
        GameManager.Instance.Henback = 0;

        //instantiate hens here
        hens = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // HenPrefab must have an entry at GameManager.henNumber; all five hens are copies of
            // that one prefab.
            hens[i] = Instantiate(HenPrefab[GameManager.Instance.henNumber]);
            hens[i].AddComponent<HenFlying>();
            // Colliders stay off until a hen finishes its move; StopFeetAnimation turns them on.
            hens[i].GetComponent<BoxCollider>().enabled = false;
        }

        //move first hen to the feeding post
        MoveHenToPosition(0, -9.2F, -1.96f, 2F);

        DontDestroyOnLoad(GameObject.Find("EggDontDestroy"));

        DorbeVan.HideAddBanner();
	}

    /// <summary>
    /// MoveHenToPosition passes its move time as delay, so the hen becomes clickable only on
    /// arrival. Children 0 and 1 must each carry an Animator, and their z rotation is eased back to
    /// 0.
    /// </summary>
    IEnumerator StopFeetAnimation(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.GetComponent<BoxCollider>().enabled = true;
        obj.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
        obj.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;

        iTween.RotateTo(obj.transform.GetChild(0).gameObject, iTween.Hash("z", 0f, "time", .1f));
        iTween.RotateTo(obj.transform.GetChild(1).gameObject, iTween.Hash("z", 0f, "time", .1f));
    }
	
	public void MoveHenToPosition(int hen, float x, float y, float time)
    {
        iTween.MoveTo(hens[hen], iTween.Hash("x", x, "Y", y, "time", time, "easetype", "linear"));
        StartCoroutine(StopFeetAnimation(hens[hen], time));
    }

    public void Reverse()
    {
        for (int i = 0; i < 5; i++)
        {
            Destroy(hens[i].GetComponent<HenFlying>());
            // This check keeps repeated Reverse calls from adding a second HenFlyBack.
            if (hens[i].GetComponent<HenFlyBack>() == null)
            {
                hens[i].AddComponent<HenFlyBack>();
            }
        }
        hens[0].GetComponent<BoxCollider>().enabled = true;
        GameManager.Instance.flyBack = true;
        iTween.MoveTo(GameObject.Find("farwardButton"), iTween.Hash("y", -2.5f, "speed", 3f, "easetype", "linear", "islocal", true));
        iTween.MoveTo(GameObject.Find("BackwardButton"), iTween.Hash("y", -2.5f, "speed", 3f, "easetype", "linear", "islocal", true));
    }

    public void EnableColliderOfHen(int i)
    {
        hens[i].GetComponent<BoxCollider>().enabled = true;
    }
}
