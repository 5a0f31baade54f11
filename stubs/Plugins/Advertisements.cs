// Stand-in for Unity Ads (an ad service): an ad is ready once initialised, and a shown ad ends at once, finished unless a test sets another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static bool allowPrecache;

		/// <summary>The number of ads shown.</summary>
		public static int shown;

		/// <summary>How the next shown ads end; only a test sets another.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize (string appId, bool testMode) { initialized = true; }
		public static bool isReady () { return initialized; }

		public static void Show (string zoneId = null, ShowOptions options = null)
		{
			shown++;
			if (options != null && options.resultCallback != null)
				options.resultCallback (result);
		}

		internal static void Reset () { initialized = false; shown = 0; result = ShowResult.Finished; }
	}
}
