/*
 * Runs the ending scene, where a train carries copies of the hen body across the screen. Awake
 * raises the stored hen unlock, logs the egg names and schedules the next button. Start then
 * clones body onto every target, parents the clones to trainFront and loops the train and wheel
 * tweens. Awake runs first, so body already has its new position when it is cloned, but each clone
 * takes its target's position anyway.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lastScene : MonoBehaviour {
    public GameObject[] targets;
    GameObject obj;
    // Use this for initialization
    void Awake () {
       
        // The unlock goes up only when the hen just played is the highest one unlocked, and it
        // stops at 5. Stored 3 and played 3 gives 4; played 2 leaves 3; played 5 keeps 5.
        if (GameManager.Instance.henNumber == PlayerPrefs.GetInt("Hen")) {

            if(GameManager.Instance.henNumber < 5)
            {
                PlayerPrefs.SetInt("Hen", GameManager.Instance.henNumber + 1);
                print("Player Prefs value is :" + PlayerPrefs.GetInt("Hen"));
            }
            else {
                PlayerPrefs.SetInt("Hen", 5);
                print("Player Prefs value is :" + PlayerPrefs.GetInt("Hen"));
            }
        }
       
        //Game Manager value print
		for(int x=1;x<10;x++){
			print(GameManager.Instance.EggName[x]+"");
		}
		StartCoroutine(JumpToNextScene());
		GameObject.Find("body").transform.position = new Vector3(-7.3f,1.9f,0f);
    }

	private void Start()
	{
		Camera.main.aspect = 1.5f;
		InstintiateObjects();
		iTween.MoveTo(GameObject.Find("trainFront"), iTween.Hash("x",17,"easetype", "linear","speed",0.7f,"looptype","loop"));

		for(int x=1;x<=12;x++){
			iTween.RotateBy(GameObject.Find("wheel ("+x+")"),iTween.Hash("z",-45,"speed",90f,"easetype", "linear","looptype","loop"));
		}
		GameObject.Find("bgsound").transform.parent = GameObject.Find("bgSounds").transform;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
	}
	void InstintiateObjects(){
        for (int i = 0; i < targets.Length; i++)
        {
            obj = Instantiate(GameObject.Find("body"));
            obj.transform.position = targets[i].transform.position;
            obj.transform.localScale = targets[i].transform.localScale;
            obj.GetComponent<SpriteRenderer>().sortingOrder = targets[i].GetComponent<SpriteRenderer>().sortingOrder;
            // Parenting each clone to trainFront makes it ride along with the train's looping
            // move.
            obj.transform.SetParent(GameObject.Find("trainFront").transform);
        }
	}

	IEnumerator JumpToNextScene(){
		yield return new WaitForSeconds(8);
		iTween.MoveTo(GameObject.Find("nextButton"), iTween.Hash("y", 0f, "easetype", iTween.EaseType.easeOutBack, "speed", 2f));

	}
}
