// Stand-in for the Unity engine's Social API (the phone's game services): it prints what is reported, and the report
// always goes through. It lives here, in the namespace the scripts import for it.
using System;

namespace UnityEngine.SocialPlatforms
{
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Print("achievement: " + achievementID + " " + progress + "%");
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Print("leaderboard: " + board + " " + score);
			callback(true);
		}
	}
}
