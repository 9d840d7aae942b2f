/*
 * Handles egg decorating. A texture button copies its sprite onto the current egg and records its
 * own name; the ok button confirms, advances the line and locks the objects named 1 to 10.
 */
using UnityEngine;

public class textrueMouseDown : MonoBehaviour
{

    void OnMouseDown()
    {
        if (this.gameObject.name == "ok")
        {
            FindObjectOfType<eggTexture>().MoveLine();
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.6, "y", -3.85, "easetype", "linear", "speed", 3f));
            for (int i = 1; i <= 10; i++)
            {
                // Every object named 1 through 10 must exist, or the lookup fails.
                GameObject.Find(i + "").GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
    public void ONClickTextureButtons(int textureNumber)
    {

        ApplyTextrue(textureNumber);
        print("Egg Number " + GameManager.Instance.EggNumber);
        // textureName is indexed by EggNumber, so it must be longer than the highest egg number,
        // 10.
        GameManager.Instance.textureName[GameManager.Instance.EggNumber] = this.gameObject.name;
        GameObject.Find("Lovely").GetComponent<AudioSource>().Play();
        print("Texture Name is : " + this.gameObject.name + " Game Manhger texture : " + GameManager.Instance.textureName[GameManager.Instance.EggNumber]);
    }
    void ApplyTextrue(int textureNumber)
    {
        GameObject.Find("egg" + GameManager.Instance.EggNumber + "Texture").GetComponent<SpriteRenderer>().sprite = GameObject.Find("texture (" + textureNumber + ")").GetComponent<SpriteRenderer>().sprite;
        iTween.MoveTo(GameObject.Find("ok"), iTween.Hash("x", 1.6, "y", -1.6, "speed", 3f, "easetype", "linear"));
        GameObject.Find("ok").GetComponent<BoxCollider>().enabled = true;
        print(textureNumber + " texture is : " + GameManager.Instance.textureName + "");
        // Decorating egg 10 also brings in the next button.
        if (GameManager.Instance.EggNumber == 10)
        {
            iTween.MoveTo(GameObject.Find("nextButton"), iTween.Hash("y", -1f, "easetype", iTween.EaseType.easeOutBack, "speed", 2f));
        }
    }
}
