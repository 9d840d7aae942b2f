/*
 * Stand-in for the ad banner service (not an ad network): showing and hiding the banner only logs
 * what was asked.
 */
using UnityEngine;

public static class DorbeVan
{
	public enum TeldetixAdPostion { TOP_CENTER, BOTTOM_CENTER, Bottom, BannerTop, CENTER_BOTTOM }

	public static void ShowAddBanner(TeldetixAdPostion position) => Debug.Log("ShowAddBanner " + position);

	public static void HideAddBanner() => Debug.Log("HideAddBanner");
}
