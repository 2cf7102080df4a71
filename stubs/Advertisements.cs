// Stand-in for the Unity Ads service: no ad is fetched or shown; a loaded ad counts as watched to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static HashSet<string> loaded = new HashSet<string> ();

		public static void Load (string placementId)
		{
			loaded.Add (placementId);
		}

		public static bool IsReady (string placementId)
		{
			return loaded.Contains (placementId);
		}

		public static void Show (string placementId)
		{
			Show (placementId, new ShowOptions ());
		}

		public static void Show (string placementId, ShowOptions options)
		{
			bool ready = loaded.Remove (placementId);
			Debug.Log ("Ad " + placementId + (ready ? ": watched" : ": not loaded"));
			options.resultCallback?.Invoke (ready ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
