/*
 * Uses Unity's Social API. Start authenticates the local user and stores the result, which gates
 * the achievements and leaderboard screens. Static methods report the best score and achievement
 * progress through the instance stored in Awake. ShareScore opens a web page with a prefilled post
 * of the best score.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_SocialManager : MonoBehaviour {
	
	static SC_SocialManager _instance;

	bool b_PlayerAuthenticated;

	public string s_LeaderboardID;
	public List<Achievement> Li_KillAchievements;
	public List<Achievement> Li_HeroAchievements;
	
	// Use this for initialization
	void Awake () {
		_instance = this;

	}

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate (b_Success => b_PlayerAuthenticated = b_Success);
	}
	
	public void ShowAchievements () {
		if (b_PlayerAuthenticated)
		{
			Social.ShowAchievementsUI ();
		}
	}
	
	public void ShowLeaderboard () {
		if (b_PlayerAuthenticated)
		{
			Social.ShowLeaderboardUI ();
		}
	}

	public static void STATIC_UpdateHighScore () {
		// The callback ignores whether the report succeeded.
		Social.ReportScore (SC_Manager.i_BestScore, _instance.s_LeaderboardID, b_Success => {});
	}

	/// <summary>
	/// Progress is the percentage of each target reached, at most 100.
	/// </summary>
	public static void STATIC_CheckEnnemiesKilledAchievments () {
		foreach (Achievement _Achievement in _instance.Li_KillAchievements)
		{
			// Example: 37 kills against a target of 50 reports 74.0, and 120 kills reports 100.
			// The 100.0 factor makes the division floating-point, so percentages are not
			// truncated.
			Social.ReportProgress (_Achievement.s_ID, System.Math.Min (100.0, 100.0 * SC_Manager.i_EnnemiesKilled / _Achievement.i_Target), b_Success => {});
		}
	}

	public static void STATIC_HeroesAchievements () {
		int i_Owned = 0;
		// Counts only entries set to true, so an ID stored as false is not owned.
		foreach (bool b_Owned in SC_Manager.Dic_PlayerID_Purchased.Values)
		{
			if (b_Owned) i_Owned++;
		}

		foreach (Achievement _Achievement in _instance.Li_HeroAchievements)
		{
			Social.ReportProgress (_Achievement.s_ID, System.Math.Min (100.0, 100.0 * i_Owned / _Achievement.i_Target), b_Success => {});
		}
	}

	public void ShareScore () {
		// The text is escaped so spaces and symbols survive in the query string.
		Application.OpenURL ("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString ("My best run is " + SC_Manager.i_BestScore + "m!"));
	}

}

/// <summary>
/// An achievement's ID and the count that completes it.
/// </summary>
[System.Serializable]
public class Achievement
{
	public string s_ID;
	public int i_Target;
}
