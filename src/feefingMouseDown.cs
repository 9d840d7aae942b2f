/*
 * Feeds a clicked hen: it walks to the feeder and animates, and two insects vanish. Then the next
 * hen is called through feedingHen, or after the fifth hen the next button slides in.
 */
using UnityEngine;
using System.Collections;

public class feefingMouseDown : MonoBehaviour {

    void OnMouseDown()
    {
        print(gameObject.name);
        if (gameObject.tag == "HEN")
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", -.572, "Y", -.584f, "easetype", "linear", "time", 3f));
            StartCoroutine(EnableAnimation(gameObject));

            GameManager.Instance.henFeeded += 1;
            // Disabling the collider means each hen is fed on one click only.
            gameObject.GetComponent<BoxCollider>().enabled = false;
          
        }
    }


    IEnumerator EnableAnimation(GameObject hen)
    {
        yield return new WaitForSeconds(3);
        hen.GetComponent<Animator>().enabled = true;
        
        yield return new WaitForSeconds(5.5f);
        // Arguments evaluate left to right, so with insect at 0, objects "1" and "2" are hidden
        // and insect ends at 2. The fifth hen hides "9" and "10".
        StartCoroutine(RemoveInsect(GameManager.Instance.insect += 1, GameManager.Instance.insect += 1));
        yield return new WaitForSeconds(4.5f);

        if (GameManager.Instance.henFeeded < 5)
        {
            FindObjectOfType<feedingHen>().MoveHentoTarget();
        }
        else if (GameManager.Instance.henFeeded == 5)
        {
            iTween.MoveTo(GameObject.Find("nextButton"), iTween.Hash("y", -1f, "easetype", "linear", "speed", 2f));
            GameManager.Instance.insect = 0;
        }
    } 

    IEnumerator RemoveInsect(int i, int j)
    {
        yield return new WaitForSeconds(.5f);
        GameObject.Find( i + "").GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(1f);
        GameObject.Find(j + "").GetComponent<SpriteRenderer>().enabled = false;
    }
}
