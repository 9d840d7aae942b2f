/*
 * Stops and tilts feathers that enter this trigger, alternating the direction on each hit. The
 * collider named "feather Collider (2)" also destroys each feather 1.4 seconds after it enters.
 */
using UnityEngine;
using System.Collections;

public class featherCollider : MonoBehaviour {

    int counter = 0;

    void OnTriggerEnter(Collider col)
    {
       

        if(col.gameObject.transform.tag == "feathers")
        {
            col.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;

            counter += 1;

            // counter belongs to each collider: its first feather (1, odd) turns +30 and its
            // second turns -30.
            if (counter % 2 == 0)
            {
                iTween.RotateBy(col.gameObject, iTween.Hash("z", -30, "speed", 30f, "easetype", "linear"));
            }
            else
            {
                iTween.RotateBy(col.gameObject, iTween.Hash("z", 30, "speed", 30f, "easetype", "linear"));
            }
        }

        if(gameObject.transform.name == "feather Collider (2)" && col.gameObject.transform.tag == "feathers")
        {
            StartCoroutine(DestroyFeather(col.gameObject));
        }   
    }

    IEnumerator DestroyFeather(GameObject f)
    {
        yield return new WaitForSeconds(1.4f);
        Destroy(f);
    }

}
