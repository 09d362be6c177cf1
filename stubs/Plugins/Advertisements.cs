// Stand-in for the Unity Ads service: no ads are served here; a rewarded video is ready once initialised with a game id,
// and showing it prints that it ran and reports it finished.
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
		static string gameId;

		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId, bool testMode)
		{
			Advertisement.gameId = gameId;
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized && !string.IsNullOrEmpty(gameId);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Ad video " + placementId + " ran");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
