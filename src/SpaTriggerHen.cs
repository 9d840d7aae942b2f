/*
 * Runs the hen bath as a chain of stages; the same component sits on several objects and branches
 * on its own name. The hen reaching henCollider starts the shampoo stage, the shampoo starts the
 * drops, 25 soap bubbles enable the brush, five brushed hairs enable the dryer button, and the
 * dryer run hands back to HenSpa's MoveLine. Each stage turns off the collider it used and turns
 * on the next one, which keeps the stages in order. Counters are per instance, so each lives on
 * the object that uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpaTriggerHen : MonoBehaviour
{
    int counter;
    int hairCounter;
    void OnTriggerEnter(Collider col)
    {
        if ((this.gameObject.name == "henCollider") && (col.gameObject.tag == "HEN"))
        {
            FindObjectOfType<HenSpa>().StopLine();
            // Turning both colliders off makes the hen fire this stage only once; henspacount also
            // counts the bath and SetDropStart picks that hen's water drops.
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("shampoocollider").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("showerButton").GetComponent<Button>().enabled = true;
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameManager.Instance.henspacount++;
            SetDropStart(GameManager.Instance.henspacount);
        }

        if ((this.gameObject.name == "shampoocollider") && (col.gameObject.transform.tag == "shampoo"))
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            // Removing Drag stops the bottle from being dragged before its animation plays.
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.GetComponent<Animator>().enabled = true;
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
            StartCoroutine(FindObjectOfType<HenSpa>().ShampooDrops());
        }

        if ((this.gameObject.name == "soap") && (col.gameObject.transform.tag == "soapbubble"))
        {
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = false;
            // Each bubble fades in to full opacity and loses its collider, so it is counted only
            // once.
            iTween.FadeTo(col.gameObject, iTween.Hash("a", 1f, "time", 3f, "easetype", "linear"));
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("rubbing").GetComponent<AudioSource>().Play();
            counter++;
            // More than 24 means the 25th bubble starts ShowHand, and every later bubble starts it
            // again.
            if (counter > 24)
            {
                StartCoroutine("ShowHand");
            }
        }


        if ((this.gameObject.name == "brush") && (col.gameObject.transform.tag == "hair"))
        {
            GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(RemoveHairs(col.gameObject));

        }
    }

    /// <summary>
    /// After three seconds this ends soaping: it sets GameManager full, swaps the soap collider for
    /// the brush, stops the rubbing sound and starts the count again for the next hen.
    /// </summary>
    IEnumerator ShowHand()
    {
        yield return new WaitForSeconds(3f);
        counter = 0;
        GameObject.Find("showerButton").GetComponent<Button>().enabled = true;
        GameManager.Instance.full = true;
        GameObject.Find("soap").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("brush").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("rubbing").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Maps hens 1 to 5 onto dropstart 1, 6, 11, 16 and 20; any other value leaves dropstart
    /// unchanged.
    /// </summary>
    void SetDropStart(int henCount)
    {
        switch (henCount)
        {
            case 1:
                GameManager.Instance.dropstart = 1;
                break;
            case 2:
                GameManager.Instance.dropstart = 6;
                break;
            case 3:
                GameManager.Instance.dropstart = 11;
                break;
            case 4:
                GameManager.Instance.dropstart = 16;
                break;
            case 5:
                GameManager.Instance.dropstart = 20;
                break;
        }
    }
    /// <summary>
    /// Each hair fades out one second after it is brushed. Four seconds after the fifth hair, the
    /// brush is disabled, the dryer button is enabled with a looping pulse, and the count resets.
    /// </summary>
    IEnumerator RemoveHairs(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        iTween.FadeTo(obj, iTween.Hash("a", 0f, "time", 3f, "easetype", "linear"));
        hairCounter++;
        if (hairCounter == 5)
        {
            yield return new WaitForSeconds(4f);
            GameObject.Find("brush").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("dryerButton").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("dryerButton"), iTween.Hash("x", 1.1, "y", 1.1, "easetype", "linear", "speed", 1f, "looptype", "loop"));
            hairCounter = 0;
        }
    }



    void OnMouseDown()
    {
        print("Mouse is Down");
        // A click on the dryer button stops its pulse, sets it back to scale 1, disables it and
        // moves the dryer into place.
        if (this.gameObject.name == "dryerButton")
        {
            iTween.Stop(this.gameObject);
            iTween.ScaleTo(GameObject.Find("dryerButton"), iTween.Hash("x", 1, "y", 1, "easetype", "linear", "speed", 1f));
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(GameObject.Find("dryer"), iTween.Hash("x", 1.68, "y", -2.04, "easetype", "linear", "speed", 2f));
            StartCoroutine("DryerCoroutine");
            GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Runs the dryer on a timer: 2 s for the dryer to arrive, then particles and sound, drops
    /// cleared after 0.5 s, the dryer leaving after 4 s, and MoveLine 0.8 s later to send the hen
    /// on.
    /// </summary>
    IEnumerator DryerCoroutine()
    {
        yield return new WaitForSeconds(2f);
        GameObject.Find("DryerParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("dryersound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(FindObjectOfType<HenSpa>().DisappearWaterDrops());
        yield return new WaitForSeconds(4f);
        iTween.MoveTo(GameObject.Find("dryer"), iTween.Hash("x", 1.68, "y", -5.8f, "easetype", "linear", "speed", 2f));
        GameObject.Find("DryerParticle").GetComponent<ParticleSystem>().Stop();
        yield return new WaitForSeconds(0.8f);
        FindObjectOfType<HenSpa>().MoveLine();
    }
}
