// Stands in for the Unity engine's Social API. No game service is reached: the local user signs in
// at once, each leaderboard keeps its best score and each achievement its highest progress, and the
// two screens print them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public void Authenticate (Action<bool> callback) { callback (true); }
	}

	public static class Social
	{
		static readonly Dictionary<string, long> Dic_Scores = new Dictionary<string, long> ();
		static readonly Dictionary<string, double> Dic_Progress = new Dictionary<string, double> ();

		public static LocalUser localUser { get; } = new LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (!Dic_Scores.TryGetValue (board, out best) || score > best) Dic_Scores[board] = score;
			callback (true);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			double highest;
			if (!Dic_Progress.TryGetValue (achievementID, out highest) || progress > highest) Dic_Progress[achievementID] = progress;
			callback (true);
		}

		public static void ShowLeaderboardUI ()
		{
			Console.WriteLine ("Leaderboards:");
			foreach (KeyValuePair<string, long> kv in Dic_Scores) Console.WriteLine ("Leaderboard " + kv.Key + ": " + kv.Value);
		}

		public static void ShowAchievementsUI ()
		{
			Console.WriteLine ("Achievements:");
			foreach (KeyValuePair<string, double> kv in Dic_Progress) Console.WriteLine ("Achievement " + kv.Key + ": " + kv.Value.ToString ("0.#") + "%");
		}
	}
}
