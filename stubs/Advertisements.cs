// A plain stand-in for the Unity ad service: an ad is always ready, shows nothing and counts as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady() => true;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("ad shown: " + placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
