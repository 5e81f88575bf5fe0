// Stand-in for the Google Play Games plug-in: the platform's leaderboard screen, which says which
// board it shows, and the multiplayer types named by the game's delegates.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public void ShowLeaderboardUI(string leaderboardId) => Console.WriteLine("[Social] leaderboard " + leaderboardId + " shown");
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}
