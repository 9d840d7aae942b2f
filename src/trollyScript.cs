/*
 * Walks the trolley character right while the forward button is held, with leg animation and
 * sound, and shows the next button once it passes x 5.2.
 */
using UnityEngine;

public class trollyScript : MonoBehaviour
{
    bool nextShown;

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect=1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);


    }

    void OnMouseDown()
    {
        if (this.gameObject.name == "farward")
        {
            GameObject.Find("legs").GetComponent<Animator>().enabled = true;
            iTween.MoveTo(GameObject.Find("trollyCharacter"), iTween.Hash("x", 6f, "speed", 2f, "easetype", "linear"));
            GameObject.Find("trolley moving").GetComponent<AudioSource>().Play();
        }
    }
    void OnMouseUp()
    {
        if (this.gameObject.name == "farward")
        {
            GameObject.Find("legs").GetComponent<Animator>().enabled = false;
            // Release stops the move where it is, so the trip builds up over several holds toward
            // x 6.
            iTween.Stop(GameObject.Find("trollyCharacter"));
            GameObject.Find("trolley moving").GetComponent<AudioSource>().Stop();
        }

    }
    // Update is called once per frame
    void Update()
    {
        // This is checked every frame; the first frame past 5.2 starts the next button tween, once.
        if (!nextShown && GameObject.Find("trollyCharacter").transform.position.x > 5.2f)
        {
            nextShown = true;
            iTween.MoveTo(GameObject.Find("nextButton"), iTween.Hash("y", -1f, "easetype", iTween.EaseType.easeOutBack, "speed", 3f));
        }
    }
}
