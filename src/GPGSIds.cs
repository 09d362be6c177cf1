/// <summary>
/// Constant identifiers for fourteen achievements and one leaderboard. Each achievement constant's
/// value equals its own field name, while the leaderboard field is named leaderboard and holds a
/// different string.
/// </summary>
public static class GPGSIds
{
	public const string achievement_super = "achievement_super";
	public const string achievement_7 = "achievement_7";
	public const string achievement_bar = "achievement_bar";
	public const string achievement_bar2 = "achievement_bar2";
	public const string achievement_bar3 = "achievement_bar3";
	public const string achievement_replay = "achievement_replay";
	public const string achievement_1 = "achievement_1";
	public const string achievement_2 = "achievement_2";
	public const string achievement_3 = "achievement_3";
	public const string achievement_4 = "achievement_4";
	public const string achievement_5 = "achievement_5";
	public const string achievement_6 = "achievement_6";
	public const string achievement_8 = "achievement_8";
	public const string achievement_10 = "achievement_10";
	public const string leaderboard = "leaderboard_total_wins";
}
