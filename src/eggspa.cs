/*
 * Runs the egg-spa conveyor. Start hides every water drop, soap bubble and shampoo drop at alpha
 * 0, copies the egg sprites and starts the line. eggSpaTrigger calls StopLine when an egg arrives
 * and MoveLine once drying ends.
 */
using UnityEngine;

public class eggspa : MonoBehaviour {

	// Use this for initialization
	void Start () {
      
        Camera.main.aspect = 1.5F;

        MoveLine();
        SetTheEggSprites();
        FindAllObjectosOFWaterDrops();

        GameManager.Instance.EggNumber = 0;

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerTop);
	
	}

    private void SetTheEggSprites()
    {
        for (int i = 1; i < 11; i++)
        {
            GameObject.Find("egg " + i).GetComponent<SpriteRenderer>().sprite = GameObject.Find("egg (" + i + ")").GetComponent<SpriteRenderer>().sprite;
        }
    }

    public void MoveLine()
    {
        // Re-enabling eggCollider here lets the next egg trigger eggSpaTrigger, which switched it
        // off on the last arrival.
        GameObject.Find("eggCollider").GetComponent<BoxCollider>().enabled = true;
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 62.5f, "easetype", "linear", "speed", 2f));

        for(int i = 0; i < 18; i++)
        {
            iTween.RotateBy(GameObject.Find("bolt (" + i + ")"), iTween.Hash("z", -45, "speed", 300, "easetype", "linear", "looptype", "loop"));
        }
            GameObject.Find("conveyer_belt_sound").GetComponent<AudioSource>().Play();
    }
    
    public void StopLine()
    {
        iTween.Stop(GameObject.Find("line"));
        for(int i=0;i<18;i++)
        {
            iTween.Stop(GameObject.Find("bolt ("+i+")"));
        }
        GameObject.Find("conveyer_belt_sound").GetComponent<AudioSource>().Stop();
    }

    void FindAllObjectosOFWaterDrops()
    {
        // Scans every GameObject in the scene once at start. The 0.1-second fade hides the
        // matching drops until eggSpaTrigger fades them in on contact.
        foreach (GameObject obj in FindObjectsOfType(typeof(GameObject)))
        {
            if (obj.tag == "waterDrop" || obj.tag== "soapbubble" || obj.tag== "shampooDrops")
            {
                iTween.FadeTo(obj, iTween.Hash("a", 0f, "time", .1f));
            }
        }
    }

    void Update()
    {
        // From the fourth arrival on, the skip button is sent to y -2 each frame.
        if(GameManager.Instance.EggNumber >= 4)
        {
            iTween.MoveTo(GameObject.Find("skip"), iTween.Hash("y", -2, "speed", 2f, "easetype", "linear"));
        }
    }
}
