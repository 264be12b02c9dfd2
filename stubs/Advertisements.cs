// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is ready unless the host or a
// test sets ready; Show prints and calls back with Finished.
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
		public static bool ready;

		public static bool IsReady(string placementId) => ready;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ad shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
