/*
 * Stand-in for Unity's video ad service (not an ad network): an ad is always ready, and showing
 * one logs its placement and reports it as watched to the end.
 */
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Advertisement.Show " + placementId);
			showOptions.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
