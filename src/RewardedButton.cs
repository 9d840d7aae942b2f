/*
 * Unlocks a button by showing a rewarded video through Unity Ads. Until it is unlocked, the button
 * is interactable only while the placement is ready, and the icon shows the lock sprite otherwise.
 * A finished video stores 1 in PlayerPrefs under this object's name. On later starts, that key
 * makes the component remove its listener, destroy itself and the icon, and leave the button
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent (typeof (Button))]
public class RewardedButton : MonoBehaviour
{
	Button myButton;
	public GameObject videoIcon;
	/// <summary>
	/// The icon's original sprite, restored whenever the ad is ready.
	/// </summary>
	Sprite videoIconSprite;
	public Sprite lockIcon;

	string placementId = "rewardedVideo";

	// Use this for initialization
	void Start ()
	{
		myButton = GetComponent<Button>();
		videoIconSprite = videoIcon.transform.GetComponent<Image>().sprite;
		if(myButton)
		{
			myButton.onClick.AddListener(ShowAd);
		}

		// The key is the GameObject's name, so each rewarded button needs a distinct name to be
		// unlocked on its own.
		if(PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			myButton.onClick.RemoveListener(ShowAd);
			enabled = false;
			Destroy(this);
			Destroy(videoIcon);
			myButton.interactable = true;	
		}
		
	}

	void Update()
	{
		// Each frame, the button's interactable state and the icon follow ad readiness.
		if (myButton) {
			myButton.interactable = Advertisement.IsReady (placementId);

			if (myButton.interactable) {
				videoIcon.GetComponent<Image>().sprite = videoIconSprite;
			} else {
				videoIcon.GetComponent<Image>().sprite = lockIcon;
			}
		}
	}

	void ShowAd ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;

		Advertisement.Show(placementId, options);
	}

	/// <summary>
	/// Only Finished grants the unlock, using the same steps as the saved-key path in Start.
	/// Skipped and Failed only log, so the button stays locked.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("-----------------------------Video completed - Offer a reward to the player-----------------------");	
			PlayerPrefs.SetInt(gameObject.name,1);
			myButton.onClick.RemoveListener(ShowAd);
			enabled = false;
			Destroy(this);
			Destroy(videoIcon);
			myButton.interactable = true;	
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("------------------------Video was skipped - Do NOT reward the player-------------------------------");
			break;
		case ShowResult.Failed:
			Debug.LogError ("---------------------------------Video failed to show-------------------------------------");
			break;
		}
	}
}
