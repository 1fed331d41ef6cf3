// Stand-in for the Unity engine (not Unity's code): ads and sign-in services, which are not rebuilt.
// Ads are ready once initialised and every shown ad finishes; sign-in never authenticates.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static bool isShowing { get { return false; } }

		public static void Initialize(string gameId, bool testMode = false)
		{
			Debug.Log("[Ads] initialize");
			isInitialized = true;
		}
		public static bool IsReady(string placementId = null) { return isInitialized; }
		// Reports the ad as watched to the end (failed before Initialize).
		public static void Show(string placementId = null, ShowOptions showOptions = null)
		{
			Debug.Log("[Ads] show " + placementId);
			showOptions?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}

		internal static void Reset() { isInitialized = false; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated { get { return false; } }
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("[Social] authenticate: not available");
			callback(false);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.LocalUser localUser { get; } = new SocialPlatforms.LocalUser();
		public static void ShowLeaderboardUI() { Debug.Log("[Social] leaderboard"); }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[Social] report " + score + " to " + board + ": not available");
			callback(false);
		}
	}
}
