/*
 * Plays runs by waiting, tapping and rallying, then checks look, printed sounds and statics: the
 * run HUD and tap hint, score growth, punches with freeze, shake and particles, edge bounces,
 * scrolling background sets, enemies and coins, death into game over, replay, and the camera on a
 * narrower screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static float BallX () { return GameObject.Find ("Ball").transform.position.x; }

	[Fact]
	public void PlayHidesTheMenuAndShowsTheScoreTheBallAndABlinkingTapHint ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		string s_Look = GameSession.Do ("look");
		Assert.DoesNotContain ("Play:", s_Look);
		Assert.Contains ("Score: text", s_Look);
		Assert.Contains ("Ball: sprite Balls/Balls/14Ball", s_Look);
		Assert.Contains ("Thumb: sprite Thumb", s_Look);

		// The hint blinks, so its presence flips within 0.5 s; five seconds later it and the thumb
		// are gone.
		bool b_TapShown = GameSession.Seen ("Tap") != null;
		GameSession.Do ("wait 0.5");
		Assert.NotEqual (b_TapShown, GameSession.Seen ("Tap") != null);
		GameSession.Do ("wait 5");
		Assert.Null (GameSession.Seen ("Tap"));
		Assert.Null (GameSession.Seen ("Thumb"));
	}

	[Fact]
	public void ScoreGrowsEightMetresASecondOnlyWhileAlive ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		float f_Start = SC_Manager.f_CurrScore;
		GameSession.Do ("wait 1");
		// One second adds about 8 m; the Score text is the rounded value followed by m.
		Assert.InRange (SC_Manager.f_CurrScore - f_Start, 7.9f, 8.1f);
		Assert.Equal ("Score: text \"" + Mathf.RoundToInt (SC_Manager.f_CurrScore) + "m\" at (640, 680)", GameSession.Seen ("Score"));

		// Fifteen idle seconds kill the hero; a further second then adds nothing.
		GameSession.Do ("wait 15");
		float f_Dead = SC_Manager.f_CurrScore;
		GameSession.Do ("wait 1");
		Assert.Equal (f_Dead, SC_Manager.f_CurrScore);
	}

	[Fact]
	public void APunchSendsTheBallRightWithFreezeShakeAndSound ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// The rally stops when the punch touches the ball, with time frozen at scale 0 and the
		// camera off centre; 0.2 s later time runs, the camera is back at (0, 0, -10) and the ball
		// has moved right.
		string s_Printed = GameSession.Rally (10f, () => SC_PlayerHitCollider.b_BallTouched);
		Assert.Contains ("Sound: FrappeJ at 1", s_Printed);
		Assert.Equal (0f, Time.timeScale);
		Assert.NotEqual (Vector3.zero, GameObject.Find ("Main Camera").transform.localPosition);
		Assert.Null (GameSession.Seen ("FireBall"));

		float f_X = BallX ();
		GameSession.Do ("wait 0.2");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (new Vector3 (0f, 0f, -10f), GameObject.Find ("Main Camera").transform.position);
		Assert.True (BallX () > f_X);
	}

	[Fact]
	public void APunchInTheSuperWindowFiresTheBallWithParticles ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// The window -2.9 to -2.7, nearer than the default -4.3 to -3.35, lands a super punch:
		// another sound, a FireBall and HitZone particles.
		string s_Printed = GameSession.Rally (10f, () => SC_PlayerHitCollider.b_BallTouched, -2.9f, -2.7f);
		Assert.Contains ("Sound: FrappeFarpaitJ at 1", s_Printed);
		Assert.NotNull (GameSession.Seen ("FireBall"));
		Assert.True (GameObject.Find ("HitZone").GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void TheBallBouncesOffTheRightEdgeAndOffTheLeftEdgeWhichArmsDeath ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// From x 7 the ball is followed until x stops growing; it turns between 8.7 and 9 with the
		// death trigger off, and its left turn, between -9 and -8.7, arms it.
		GameObject.Find ("Ball").transform.position = new Vector3 (7f, 0f, 0f);
		float f_Max = BallX ();
		while (BallX () >= f_Max)
		{
			f_Max = BallX ();
			GameSession.Do ("wait 0.01");
		}
		Assert.InRange (f_Max, 8.7f, 9f);
		Assert.False (SC_PlayerDeathCollider.b_TriggerEnable);

		float f_Min = BallX ();
		while (BallX () <= f_Min)
		{
			f_Min = BallX ();
			GameSession.Do ("wait 0.01");
		}
		Assert.InRange (f_Min, -9f, -8.7f);
		Assert.True (SC_PlayerDeathCollider.b_TriggerEnable);
	}

	[Fact]
	public void BackgroundLayersScrollRecycleAndChangeSetEveryThirdReset ()
	{
		GameSession.Launch ();
		GameSession.Do ("wait 3");
		Transform T_Item = GameObject.Find ("Layer4Item(Clone)").transform;
		float f_X = T_Item.position.x;
		GameSession.Do ("wait 1");
		// Layer 4 items move 3.4 to 3.6 units in one second.
		Assert.InRange (f_X - T_Item.position.x, 3.4f, 3.6f);
		// A layer that spawns faster than its pool of 10 comes back waits for a free object.
		foreach (BackgroundConfig c in GameObject.Find ("BackgroundSystem").GetComponent<SC_BackgroundSystem> ().Li_BackgroundsConfigs) c.Li_Layers[3].V2_Delay = new Vector2 (0.2f, 0.2f);
		// With every layer 4 delay at 0.2 s, 40 seconds ask for more items than the pool holds,
		// and one is still shown.
		GameSession.Do ("wait 40");
		Assert.NotNull (GameSession.Seen ("Layer4Item(Clone)"));
		string s_Set = GameSession.Seen ("Sky");

		GameSession.Play ();
		GameSession.Do ("wait 15", "tap 640 396", "wait 3");
		// One ended run keeps the set; with i_GamesEnded at 2 the next end is the third and
		// changes it.
		Assert.Equal (s_Set, GameSession.Seen ("Sky"));
		SC_Manager.i_GamesEnded = 2;
		GameSession.Do ("wait 15", "tap 640 396", "wait 3");
		Assert.NotEqual (s_Set, GameSession.Seen ("Sky"));
		// The third word of the Sky line is its sprite path; without Sky it names the set, which
		// every layer line must contain.
		string s_Path = GameSession.Seen ("Sky").Split (' ')[2].Replace ("Sky", "");
		Assert.All (GameSession.Do ("look").Split ('\n').Where (l => l.StartsWith ("Layer")), l => Assert.Contains (s_Path, l));
	}

	[Fact]
	public void EnemiesWalkInTakeHitsAndDieDroppingCoins ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// The world coin can reach the hero in the frame of the kill; out of play, the coins
		// counted are the kill's alone.
		GameObject.Find ("Coin").SetActive (false);
		GameSession.Do ("wait 0.5");
		Transform T_Enemy = GameObject.Find ("Enemy0(Clone)").transform;
		float f_X = T_Enemy.position.x;
		GameSession.Do ("wait 0.2");
		Assert.True (T_Enemy.position.x < f_X);

		int i_Coins = 0;
		string s_Printed = GameSession.Rally (60f, () =>
		{
			// Coins are read each frame before the kill, so the difference is the kill's drop
			// alone: 1 to 3.
			if (SC_Manager.i_EnnemiesKilled == 0) i_Coins = SC_Manager.i_Coins;
			return SC_Manager.i_EnnemiesKilled == 1;
		});
		Assert.Equal (1, SC_Manager.i_EnnemiesKilled);
		Assert.InRange (SC_Manager.i_Coins - i_Coins, 1, 3);
		Assert.Contains ("Sound: FrappeE at 1", s_Printed);
		// MortE may print in the frame after the kill, so that frame's output is added.
		Assert.Contains ("Sound: MortE at 1", GameSession.Do ("wait 0.01") + s_Printed);
		Assert.Contains ("UICoin(Clone): image Coin", GameSession.Do ("look"));
		Assert.Contains ("sprite Enemy0_Death", GameSession.Do ("wait 0.2", "look"));
		Assert.Contains ("Sound: Coin at 0.3", GameSession.Do ("wait 1"));
		Assert.DoesNotContain ("Enemy1", GameSession.Do ("look"));
	}

	[Fact]
	public void TheWorldCoinGivesTwoToFiveCoinsAndGoesBackToItsStart ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// Waits up to 480 steps for the world coin, which pays 2 to 5 and returns to x 12.
		for (int i = 0; i < 480 && SC_Manager.i_Coins == 0; i++) GameSession.Do ("wait 0.01");
		Assert.InRange (SC_Manager.i_Coins, 2, 5);
		Assert.Equal (12f, GameObject.Find ("Coin").transform.position.x);
	}

	[Fact]
	public void DeathOpensTheGameOverMenuHalfASecondLaterWithTheBestScoreSaved ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		string s_Printed = "";
		for (int i = 0; i < 900 && !SC_CharacterController.b_PlayerIsDead; i++) s_Printed += GameSession.Do ("wait 0.01");
		Assert.Contains ("Sound: MortJ at 1", s_Printed);
		// MortJ plays at death, but after 0.1 s only the death sprite shows; GameOver appears
		// within the next 0.6 s.
		Assert.Null (GameSession.Seen ("GameOver"));
		Assert.Contains ("Hero: sprite Characters/12D/HeroDeath_0", GameSession.Do ("wait 0.1", "look"));

		Assert.Null (GameSession.Seen ("GameOver"));
		GameSession.Do ("wait 0.6");
		Assert.NotNull (GameSession.Seen ("GameOver"));
		// The best score becomes the rounded run score, shown as Best: Nm and saved in the
		// PlayerData JSON.
		Assert.Equal (Mathf.RoundToInt (SC_Manager.f_CurrScore), SC_Manager.i_BestScore);
		Assert.Equal ("HighScore: text \"Best: " + SC_Manager.i_BestScore + "m\" at (640, 518)", GameSession.Seen ("HighScore"));
		Assert.Contains ("\"i_BestScore\":" + SC_Manager.i_BestScore + ",", PlayerPrefs.GetString ("PlayerData"));
	}

	[Fact]
	public void ReplayStartsANewRunFromZero ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		// Replay at (640, 396): 0.1 s in, the score is at most 1.5, no enemy exists and the ball
		// sits between x -3.19 and -2.5; one second later the score is 8 to 9.5.
		GameSession.Do ("wait 15", "tap 640 396", "wait 0.1");
		Assert.False (SC_CharacterController.b_PlayerIsDead);
		Assert.InRange (SC_Manager.f_CurrScore, 0f, 1.5f);
		Assert.Null (GameSession.Seen ("GameOver"));
		Assert.Contains ("Hero: sprite Characters/12/HeroRun_0", GameSession.Do ("look"));
		Assert.DoesNotContain ("Enemy", GameSession.Do ("look"));
		Assert.InRange (BallX (), -3.19f, -2.5f);
		GameSession.Do ("wait 1");
		Assert.InRange (SC_Manager.f_CurrScore, 8f, 9.5f);
	}

	[Fact]
	public void NarrowScreensWidenTheCameraAndPinnedElementsFollowTheViewport ()
	{
		GameSession.Launch ();
		// Level1 is loaded again so the scene is built for 1024 by 768, which gives the camera
		// orthographic size 6 and moves Options to (963, 691).
		Host.SetScreen (1024, 768);
		Host.LoadScene ("Level1");
		GameSession.Do ("wait 0.1");
		Assert.Equal (6f, GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize);
		Assert.Equal ("Options: sprite OptionsButton at (963, 691)", GameSession.Seen ("Options"));
		Assert.Equal ("Characters", GameObject.Find ("Hero").GetComponent<SpriteRenderer> ().sortingLayerName);
		Assert.Equal (2, GameObject.Find ("Ball").GetComponent<SpriteRenderer> ().sortingOrder);
	}
}
