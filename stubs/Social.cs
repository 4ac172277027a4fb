// Stand-in for Unity's social API and the game-center sign-in (Social, UnityEngine.SocialPlatforms):
// there is no game-center service here, so sign-in always fails and the leaderboard is only printed.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }

		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope)
		{
			Console.WriteLine("Game center: leaderboard " + leaderboardID + " (" + timeScope + ")");
		}
	}
}
