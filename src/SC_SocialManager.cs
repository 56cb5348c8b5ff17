using UnityEngine;

/// <summary>
/// The static methods below run without the caller holding a reference to this component.
/// </summary>
public class SC_SocialManager : MonoBehaviour {
	
	static SC_SocialManager _instance;

	bool b_PlayerAuthenticated;
	
	// Use this for initialization
	void Awake () {
		// Registers the scene's only instance.
		_instance = this;

	}

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowAchievements () {
	}
	
	public void ShowLeaderboard () {
	}

	public static void STATIC_UpdateHighScore () {
	}

	public static void STATIC_CheckEnnemiesKilledAchievments () {
	}

	public static void STATIC_HeroesAchievements () {
	}

	public void ShareScore () {
	}

}
