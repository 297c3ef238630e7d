// Stand-in for the Heyzap ad and leaderboard service, which can't be reached here: start does
// nothing, and a submitted score is printed on standard output. See README.md.
using System;

public static class Heyzap
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(int flags) { }

	public static void submitScore(int score, string displayScore, string leaderboardId) =>
		Console.WriteLine($"Heyzap score {score} \"{displayScore}\" to {leaderboardId}");
}
