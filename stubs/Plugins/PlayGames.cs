// Stand-in for the Play Games plugin: it signs in through the Social stand-in and shows the board's kept score.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() { }

		public void ShowLeaderboardUI(string leaderboardId)
		{
			UnityEngine.Social.ShowLeaderboardUI(leaderboardId);
		}
	}
}
