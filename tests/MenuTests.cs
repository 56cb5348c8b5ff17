/*
 * Drives the menus by taps and drags at screen points and checks what look, the printed sounds and
 * the game's statics show: press feedback, the gift timer, the options fold-out, credits, the hero
 * and ball shops, the casino and the store links. Each test launches fresh and closes the cross
 * promo first, usually waiting a second for its fade to end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void AButtonShowsItsPushRunsOnReleaseAndCancelsWhenThePointerLeaves ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1");
		Material Mat_Play = GameObject.Find ("Play").GetComponent<SpriteRenderer> ().material;
		// SetInput and a single RunFrame press Play without releasing, so the sound and blue tint
		// come on the press alone.
		string s_Pushed = GameSession.Printed (() =>
		{
			Host.SetInput (new Vector2 (640f, 396f), true);
			Host.RunFrame (1f / 60f);
		});
		Assert.Contains ("Sound: Button at 1", s_Pushed);
		Assert.Equal (Color.blue, Mat_Play.color);

		// Dragging off the button before release cancels it: the tint returns to white and no run
		// starts.
		GameSession.Do ("drag 640 396 640 100", "wait 0.1");
		Assert.Equal (Color.white, Mat_Play.color);
		Assert.False (SC_Manager.b_GameStarted);

		GameSession.Do ("tap 640 396", "wait 0.1");
		Assert.True (SC_Manager.b_GameStarted);
		Assert.Equal (Color.white, Mat_Play.color);
	}

	[Fact]
	public void TheFirstGiftGivesAHundredCoinsAndTheNextFortyToTwoHundredFortyNineFiveHoursLater ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		GameSession.Do ("wait 15");
		// Fifteen idle seconds end the first run and the game over screen offers the gift.
		Assert.Equal ("GiftText: text \"Gift ready!\" at (640, 230)", GameSession.Seen ("GiftText"));
		int i_Coins = SC_Manager.i_Coins;
		GameSession.Do ("tap 640 160", "wait 0.3");
		Assert.Equal (i_Coins + 100, SC_Manager.i_Coins);
		Assert.Equal ("GiftCoins: text \"+ 100\" at (640, 230)", GameSession.Seen ("GiftCoins"));
		Assert.Contains ("UICoin(Clone): image Coin", GameSession.Do ("look"));
		// The next gift is set five hours after the claim; the 4.99 bound leaves room for the time
		// the test takes.
		Assert.InRange ((SC_Manager.NextGiftTime - DateTime.Now).TotalHours, 4.99, 5.0);
		Assert.Contains ("Sound: Coin at 0.3", GameSession.Do ("wait 2"));
		Assert.Null (GameSession.Seen ("GiftButton"));

		GameSession.Do ("tap 640 396", "wait 15");
		Assert.Null (GameSession.Seen ("GiftButton"));
		// Moving NextGiftTime a second into the past makes the gift ready at the next game over; a
		// later gift pays 40 to 249 coins.
		SC_Manager.NextGiftTime = DateTime.Now.AddSeconds (-1);
		GameSession.Do ("tap 640 396", "wait 15");
		i_Coins = SC_Manager.i_Coins;
		GameSession.Do ("tap 640 160", "wait 0.3");
		Assert.InRange (SC_Manager.i_Coins - i_Coins, 40, 249);
	}

	[Fact]
	public void OptionIconsUnfoldAndFoldBack ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 1203 648", "wait 0.1");
		// 0.1 s after the tap Rate is still moving, inside world y ±3.5; 0.3 s later it rests at
		// screen y 130 and Achievements at 562.
		float f_Y = GameObject.Find ("Rate").transform.position.y;
		Assert.InRange (f_Y, -3.5f, 3.5f);
		GameSession.Do ("wait 0.3");
		string s_Look = GameSession.Do ("look");
		Assert.Contains ("Achievements: sprite AchievementsButton at (1203, 562)", s_Look);
		Assert.Contains ("Rate: sprite RateButton at (1203, 130)", s_Look);

		GameSession.Do ("tap 1203 648", "wait 0.4");
		Assert.Null (GameSession.Seen ("Rate"));
		Assert.Null (GameSession.Seen ("Achievements"));
	}

	[Fact]
	public void CreditsReplaceTheMenuUntilBack ()
	{
		GameSession.Launch ();
		// After unfolding, (1203, 216) opens the credits, which hide Play; a tap at (640, 600)
		// plays no WooshJ while they show and does once Back at (640, 100) closes them.
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 1203 648", "wait 0.5", "tap 1203 216", "wait 0.2");
		Assert.NotNull (GameSession.Seen ("CreditsText"));
		Assert.Null (GameSession.Seen ("Play"));
		Assert.DoesNotContain ("WooshJ", GameSession.Do ("tap 640 600", "wait 0.1"));

		GameSession.Do ("tap 640 100", "wait 0.2");
		Assert.Null (GameSession.Seen ("CreditsText"));
		Assert.Equal ("Play: sprite PlayButton at (640, 396)", GameSession.Seen ("Play"));
		Assert.Contains ("WooshJ", GameSession.Do ("tap 640 600", "wait 0.1"));
	}

	[Fact]
	public void TheCharacterShopZoomsTheCentredHeroAndChoosingReskinsSavesAndOpensTheBallShop ()
	{
		GameSession.Launch ();
		// Hero 9 is marked owned so it can be chosen; (424, 252) opens the character shop.
		SC_Manager.Dic_PlayerID_Purchased["9"] = true;
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 424 252", "wait 0.5");
		// The centred hero is drawn at 256, its neighbour at 165, and 12 shrinks to 128 once far
		// from the centre.
		Assert.Equal (new Vector2 (256f, 256f), ((RectTransform)GameObject.Find ("12").transform).sizeDelta);
		Assert.Equal (new Vector2 (165f, 165f), ((RectTransform)GameObject.Find ("11").transform).sizeDelta);
		Assert.Equal ("Name: text \"Hero 12\" at (640, 250)", GameSession.Seen ("Name"));
		Assert.NotNull (GameSession.Seen ("Play"));

		GameSession.Do ("drag 640 420 1000 420", "wait 1");
		Assert.Equal ("Name: text \"Hero 9\" at (640, 250)", GameSession.Seen ("Name"));
		Assert.Equal (new Vector2 (128f, 128f), ((RectTransform)GameObject.Find ("12").transform).sizeDelta);
		// Choose at (640, 110) reskins the hero, saves i_LastIDPlayerUsed in the PlayerData JSON
		// and opens the ball shop at the ball in use, 14.
		GameSession.Do ("tap 640 110", "wait 0.2");
		Assert.Contains ("Hero: sprite Characters/9/HeroRun_0", GameSession.Do ("look"));
		Assert.Equal ("Name: text \"Ball 14\" at (640, 250)", GameSession.Seen ("Name"));
		Assert.Contains ("\"i_LastIDPlayerUsed\":9,", PlayerPrefs.GetString ("PlayerData"));
	}

	[Fact]
	public void TheBallShopChoosesAnOwnedBallReskinsItSavesAndGoesBackToTheMenu ()
	{
		GameSession.Launch ();
		SC_Manager.Dic_BallID_Purchased["12"] = true;
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 424 252", "wait 0.5", "tap 640 110", "wait 0.5", "drag 500 420 756 420", "wait 1");
		Assert.Equal ("Name: text \"Ball 12\" at (640, 250)", GameSession.Seen ("Name"));
		// Choosing a ball returns to the menu and names the ball sprite by ID plus Ball, here
		// 12Ball.
		GameSession.Do ("tap 640 110", "wait 0.5");
		Assert.Null (GameSession.Seen ("Name"));
		Assert.Equal ("Play: sprite PlayButton at (640, 396)", GameSession.Seen ("Play"));
		Assert.Equal ("12Ball", GameObject.Find ("Ball").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (12, SC_Manager.i_LastIDBallUsed);
		Assert.Contains ("\"i_LastIDBallUsed\":12,", PlayerPrefs.GetString ("PlayerData"));
	}

	[Fact]
	public void TheCasinoDrawsForAHundredCoinsAndRevealsThePrize ()
	{
		GameSession.Launch ();
		// With the starting coins the casino shows BuyGrey, not Buy; (120, 80) leads back to the
		// menu.
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 856 252", "wait 0.2");
		Assert.NotNull (GameSession.Seen ("BuyGrey"));
		Assert.Null (GameSession.Seen ("Buy"));
		GameSession.Do ("tap 120 80", "wait 0.2");
		Assert.Equal ("Play: sprite PlayButton at (640, 396)", GameSession.Seen ("Play"));

		SC_Manager.i_Coins = 150;
		Dictionary<string, bool> Dic_Chars = new Dictionary<string, bool> (SC_Manager.Dic_PlayerID_Purchased);
		Dictionary<string, bool> Dic_Balls = new Dictionary<string, bool> (SC_Manager.Dic_BallID_Purchased);
		GameSession.Do ("tap 856 252", "wait 0.2");
		Assert.Contains ("Sound: Casino at 1", GameSession.Do ("tap 640 150", "wait 0.2"));
		// A draw costs 100, so 150 becomes 50 at once; Back and the prize stay hidden while it
		// runs.
		Assert.Equal (50, SC_Manager.i_Coins);
		Assert.Equal ("Coins: text \"50\" at (1180, 680)", GameSession.Seen ("Coins"));
		Assert.Null (GameSession.Seen ("Back"));
		Assert.Null (GameSession.Seen ("PrizeName"));

		GameSession.Do ("wait 4.2");
		// For a line such as PrizeName: text "Hero 9" at (...), splitting on quotes gives Hero 9
		// and splitting that on the space gives the ID 9.
		string s_Prize = GameSession.Seen ("PrizeName").Split ('"')[1];
		string s_ID = s_Prize.Split (' ')[1];
		bool b_Owned = s_Prize.StartsWith ("Hero") ? Dic_Chars[s_ID] : Dic_Balls[s_ID];
		// New shows only when the copies taken before the draw had the prize unowned; either way
		// it is owned afterwards.
		Assert.Equal (!b_Owned, GameSession.Seen ("New") != null);
		Assert.True (s_Prize.StartsWith ("Hero") ? SC_Manager.Dic_PlayerID_Purchased[s_ID] : SC_Manager.Dic_BallID_Purchased[s_ID]);

		GameSession.Do ("tap 640 110", "wait 0.5");
		Assert.Equal ("Name: text \"" + s_Prize + "\" at (640, 250)", GameSession.Seen ("Name"));
	}

	[Fact]
	public void TheCasinoButtonBlinksOnlyWhileCoinsReachAHundred ()
	{
		GameSession.Launch ();
		SC_Manager.i_Coins = 150;
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 856 252", "wait 0.2", "tap 120 80", "wait 0.1");
		// At 150 coins two looks 0.3 s apart show different sprites, the first CasinoOpen; at 50
		// two such looks match.
		string s_First = GameSession.Seen ("Casino");
		GameSession.Do ("wait 0.3");
		Assert.NotEqual (s_First, GameSession.Seen ("Casino"));
		Assert.Contains ("CasinoOpen", s_First);

		SC_Manager.i_Coins = 50;
		GameSession.Do ("wait 0.7");
		string s_Still = GameSession.Seen ("Casino");
		GameSession.Do ("wait 0.3");
		Assert.Equal (s_Still, GameSession.Seen ("Casino"));
	}

	[Fact]
	public void StorePagesOpenTheirAddresses ()
	{
		GameSession.Launch ();
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=", GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 1203 648", "wait 0.5", "tap 1203 130", "wait 0.1"));
		GameObject GA_Store = GameObject.Find ("OpenStore");
		// The iOS and Windows Store handlers are called by name, as the Rate tap prints only the
		// Google Play address; RequireReceiver turns a missing handler into an error, which
		// Printed rejects.
		Assert.Contains ("OpenURL: https://itunes.apple.com/app/id972629433", GameSession.Printed (() => GA_Store.SendMessage ("OpenUrliOS", SendMessageOptions.RequireReceiver)));
		Assert.Contains ("OpenURL: http://www.windowsphone.com/fr-fr/store/app/", GameSession.Printed (() => GA_Store.SendMessage ("OpenUrlWindowsStore", SendMessageOptions.RequireReceiver)));
	}
}
