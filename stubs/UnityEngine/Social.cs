// Stand-in for Unity's Social API and the sign-in service behind it: a local player is signed in, and the achievements
// unlocked and the best score of each board are kept for this run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("Signed in as the local player");
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();
		public static List<string> achievements = new List<string>();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100 && !achievements.Contains(achievementID)) achievements.Add(achievementID);
			callback(localUser.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board) || scores[board] < score) scores[board] = score;
			callback(localUser.authenticated);
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("Achievements unlocked: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
		}

		internal static void ShowLeaderboardUI(string board)
		{
			Console.WriteLine("Leaderboard " + board + ": " + (scores.ContainsKey(board) ? "best " + scores[board] : "no score"));
		}
	}
}
