/*
 * Tests that drive a launched game session with scripted taps, drags and waits, then check printed
 * output, visible elements and static manager state. Each test starts with GameSession.Launch.
 * Relaunching with PrefsFile checks that values were saved, not just held in memory. The store's
 * paid answer is shared static state, so it is set and then reset in a finally block.
 */
using SampleClassLibrary;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void BuyingOwnsAndSavesOnlyWhatTheStorePaysFor ()
	{
		GameSession.Launch ();
		GameSession.Do (GameSession.s_ClosePromo, "wait 1", "tap 424 252", "wait 0.5", "drag 640 420 1000 420", "wait 1");
		Assert.Equal ("Price: text \"0.99 €\" at (640, 200)", GameSession.Seen ("Price"));
		Assert.Equal ("Name: text \"Hero 9\" at (640, 250)", GameSession.Seen ("Name"));

		// With the default unpaid answer, the tap prints a not-paid line, hero 9 stays unowned and
		// the Buy element is still shown.
		Assert.Contains ("Store: purchase of char_9 not paid", GameSession.Do ("tap 640 110", "wait 0.2"));
		Assert.False (SC_Manager.Dic_PlayerID_Purchased["9"]);
		Assert.StartsWith ("Buy: ", GameSession.Seen ("Buy"));

		InAppStore.SetPaidAnswerForTests (true);
		try
		{
			GameSession.Do ("tap 640 110", "wait 0.2");
			Assert.Empty (GameSession.Printed (() => SC_PurchaseManager.TryPurchaseChar ("99")));
		}
		finally
		{
			// Resetting here runs even if an assert fails, so later tests don't start with a
			// paying store.
			InAppStore.SetPaidAnswerForTests (false);
		}
		Assert.StartsWith ("Play: ", GameSession.Seen ("Play"));
		Assert.Equal ("9: image HeroWhite9 at (604, 420)", GameSession.Seen ("9"));
		// Ownership and the last-used hero must come back from the prefs file after relaunch.
		GameSession.Launch (GameSession.PrefsFile);
		Assert.True (SC_Manager.Dic_PlayerID_Purchased["9"]);
		Assert.Equal (9, SC_Manager.i_LastIDPlayerUsed);
	}

	[Fact]
	public void AdsShowEveryFifthEndedGameUntilRemoved ()
	{
		GameSession.Launch ();
		GameSession.Play ();
		Assert.DoesNotContain ("Ads: interstitial shown", GameSession.Do ("wait 15"));
		// Tracing the count: setting it to 4 makes the next ended game the fifth, which shows an
		// ad. Later, 9 becomes 10 with no ad, because ads were removed.
		SC_Manager.i_GamesEnded = 4;
		Assert.Contains ("Ads: interstitial shown", GameSession.Do ("tap 640 396", "wait 15"));

		InAppStore.SetPaidAnswerForTests (true);
		try
		{
			GameSession.Do ("tap 1203 648", "wait 0.5", "tap 1203 302", "wait 0.2");
		}
		finally
		{
			InAppStore.SetPaidAnswerForTests (false);
		}
		Assert.Contains ("Ads: interstitial fetched", GameSession.Do ("tap 640 396", "wait 0.2"));
		SC_Manager.i_GamesEnded = 9;
		Assert.DoesNotContain ("Ads: interstitial shown", GameSession.Do ("wait 15"));
		Assert.Equal (10, SC_Manager.i_GamesEnded);
		GameSession.Launch (GameSession.PrefsFile);
		Assert.True (SC_Manager.b_AdsRemoved);
	}

	[Fact]
	public void KillsBestScoreAndHeroesReachTheSocialStandIn ()
	{
		GameSession.Launch ();
		// Starting at 10, one more kill gives 11, reported as 100% of kills_10 and 11% of
		// kills_100.
		SC_Manager.i_EnnemiesKilled = 10;
		GameSession.Play ();
		GameSession.Rally (90f, () => SC_Manager.i_EnnemiesKilled == 11);
		Assert.Equal (11, SC_Manager.i_EnnemiesKilled);
		SC_Manager.f_CurrScore = 987654f;
		GameSession.Do ("wait 15");
		// Heroes 0 to 11 plus hero 12 added through AddChar make the thirteen that heroes_13
		// expects.
		for (int i = 0; i < 12; i++) SC_Manager.Dic_PlayerID_Purchased[i.ToString ()] = true;
		SC_ShopSelection.AddChar ("12");

		string s_Screens = GameSession.Do ("tap 1203 648", "wait 0.5", "tap 1203 562", "wait 0.2", "tap 1203 475", "wait 0.2", "tap 1203 389", "wait 0.2");
		Assert.Contains ("Achievement kills_10: 100%", s_Screens);
		Assert.Contains ("Achievement kills_100: 11%", s_Screens);
		Assert.Contains ("Achievement heroes_13: 100%", s_Screens);
		Assert.True (SC_Manager.i_BestScore > 987654);
		Assert.Contains ("Leaderboard best_distance: " + SC_Manager.i_BestScore, s_Screens);
		Assert.Contains ("OpenURL: https://twitter.com/intent/tweet?text=My%20best%20run%20is%20" + SC_Manager.i_BestScore + "m%21", s_Screens);
	}
}
