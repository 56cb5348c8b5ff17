/*
 * Checks single rules by setting statics or calling the game's static methods directly, then
 * reading the scene: enemy types allowed by score, life bar sprites, the ball speed cap and super
 * punch, the casino's coin check, the carousel ends and toggle buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, each through the scene as the example builds it.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// The enemy types that walk in during a run whose score is held at f_Score.
	/// </summary>
	static HashSet<int> TypesSeenAt (float f_Score)
	{
		// Rallies up to 20 seconds, pinning the score each frame before listing which Enemy0 to
		// Enemy7 clones exist, and stops once the hero dies.
		HashSet<int> Li_Types = new HashSet<int> ();
		GameSession.Launch ();
		GameSession.Play ();
		GameSession.Rally (20f, () =>
		{
			SC_Manager.f_CurrScore = f_Score;
			Li_Types.UnionWith (Enumerable.Range (0, 8).Where (t => GameObject.Find ("Enemy" + t + "(Clone)") != null));
			return SC_CharacterController.b_PlayerIsDead;
		});
		return Li_Types;
	}

	[Fact]
	public void OnlyTheEnemyTypesTheScoreAllowsWalkIn ()
	{
		// At 50 m only type 0 walks in; at 120 m only types 0 and 1.
		Assert.Equal (new[] { 0 }, TypesSeenAt (50f));
		HashSet<int> Li_Types = TypesSeenAt (120f);
		Assert.NotEmpty (Li_Types);
		Assert.Subset (new HashSet<int> { 0, 1 }, Li_Types);

		// From 600 m every type may come; the first enemy of a run is picked at 0 m, so a short
		// run can see type 0 alone.
		for (int i = 0; i < 5 && !Li_Types.Any (t => t > 1); i++) Li_Types = TypesSeenAt (700f);
		Assert.Contains (Li_Types, t => t > 1);
	}

	[Fact]
	public void LifeBarsShowTheSpriteForEachLifeLeft ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1");
		Transform T_Bar = SC_HUD.SetLifeBar (GameObject.Find ("Hero").transform);
		SpriteRenderer SprR_Bar = T_Bar.GetComponent<SpriteRenderer> ();
		Assert.Equal ("LifeBar5", SprR_Bar.sprite.name);
		// The first two numbers go to ChangeLifeBarSprite in reverse order and the third names the
		// expected sprite, so {4, 2, 2} passes 2 then 4 and expects LifeBar2; 0 and 4 leave no
		// sprite.
		int[][] Li_Cases = { new[] { 2, 1, 2 }, new[] { 3, 2, 3 }, new[] { 3, 1, 1 }, new[] { 4, 3, 4 }, new[] { 4, 2, 2 }, new[] { 4, 1, 0 } };
		foreach (int[] c in Li_Cases)
		{
			SC_HUD.ChangeLifeBarSprite (T_Bar, c[1], c[0]);
			Assert.Equal ("LifeBar" + c[2], SprR_Bar.sprite.name);
		}
		SC_HUD.ChangeLifeBarSprite (T_Bar, 0, 4);
		Assert.Null (SprR_Bar.sprite);
	}

	[Fact]
	public void TheBallSpeedStopsNearThirtyEitherWayAndASuperPunchDoublesIt ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		Transform T_Ball = GameObject.Find ("Ball").transform;
		// Puts the ball at the origin, waits one step and scales x by 60, giving units per second
		// for a 1/60 s frame.
		float Step ()
		{
			T_Ball.position = Vector3.zero;
			GameSession.Do ("wait 0.01");
			return T_Ball.position.x * 60f;
		}
		// 200 pushes at 1.02 would multiply the speed about 52 times, so 30.5 to 30.7 shows a cap;
		// the enemy push reverses it and a super punch doubles it to about 61.2.
		for (int i = 0; i < 200; i++) SC_Ball.PlayerPushBall (1.02f, false);
		Assert.InRange (Step (), 30.5f, 30.7f);
		SC_Ball.EnnemyPushBall (1.02f, false);
		Assert.InRange (Step (), -30.7f, -30.5f);
		SC_Ball.PlayerPushBall (1.02f, true);
		Assert.InRange (Step (), 61.1f, 61.3f);
	}

	[Fact]
	public void TheCasinoRefusesADrawUnderAHundredCoins ()
	{
		GameSession.Launch ();
		SC_Manager.i_Coins = 150;
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 856 252", "wait 0.2");
		// 150 coins get into the casino, then 99 inside: the draw tap plays no Casino sound, takes
		// nothing, keeps Back and gives no prize.
		SC_Manager.i_Coins = 99;
		Assert.DoesNotContain ("Casino", GameSession.Do ("tap 640 150", "wait 0.2"));
		Assert.Equal (99, SC_Manager.i_Coins);
		Assert.NotNull (GameSession.Seen ("Back"));
		GameSession.Do ("wait 4.2");
		Assert.Null (GameSession.Seen ("PrizeName"));
	}

	[Fact]
	public void TheCarouselStopsAtItsEndsAndNamesTheEndItems ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 424 252", "wait 0.5");
		RectTransform RectT_Caroussel = (RectTransform)GameObject.Find ("Caroussel").transform;
		// Two full-width drags each way reach the ends: hero 0 at anchored x 0, unowned so Buy
		// shows, and hero 12 at -190 × 12 = -2280, owned so Play shows.
		GameSession.Do ("drag 100 420 1200 420", "wait 1", "drag 100 420 1200 420", "wait 1");
		Assert.Equal (0f, RectT_Caroussel.anchoredPosition.x);
		Assert.Equal ("Name: text \"Hero 0\" at (640, 250)", GameSession.Seen ("Name"));
		Assert.NotNull (GameSession.Seen ("Buy"));
		Assert.Null (GameSession.Seen ("Play"));

		GameSession.Do ("drag 1200 420 100 420", "wait 1", "drag 1200 420 100 420", "wait 1");
		Assert.Equal (-190f * 12, RectT_Caroussel.anchoredPosition.x);
		Assert.Equal ("Name: text \"Hero 12\" at (640, 250)", GameSession.Seen ("Name"));
		Assert.NotNull (GameSession.Seen ("Play"));
	}

	[Fact]
	public void AToggleButtonLooksPushedWhileOnAndNormalWhileOff ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1");
		SC_Button _Options = GameObject.Find ("Options").GetComponent<SC_Button> ();
		// As a toggle, Options stays blue while its icons are out and turns white when they fold.
		_Options.b_Toggle = true;
		Material Mat_Options = _Options.GetComponent<SpriteRenderer> ().material;

		GameSession.Do ("tap 1203 648", "wait 0.5");
		Assert.Equal (Color.blue, Mat_Options.color);
		Assert.NotNull (GameSession.Seen ("Rate"));
		GameSession.Do ("tap 1203 648", "wait 0.5");
		Assert.Equal (Color.white, Mat_Options.color);
		Assert.Null (GameSession.Seen ("Rate"));
	}
}
