/*
 * Shows the selection screen with a banner and records which hen is tapped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class selectionScene : MonoBehaviour {
    public Button[] henButtons; 
	// Use this for initialization
	void Start () {
		Camera.main.aspect=1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
	}
    public void OnClickHen(int hen) {
        print("Hen "+hen+" is Selected "); 
        // The choice is stored in the GameManager singleton, where the ending scene's unlock check
        // reads it.
        GameManager.Instance.henNumber = hen; 
    }
    

}
