/*
 * Launches the game through GameSession and checks the first screens and what a launch restores.
 * Launch given an earlier PrefsFile resets the game's statics before reading that save, so
 * whatever survives a relaunch came from the file. Covered here: coins, best score and gift time
 * restored, the items owned at first, the cross promo swallowing taps, Escape quitting only
 * outside a run, and texts chosen by the UI culture.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void LaunchShowsTheStartMenuWithTheSavedCoinsUnderTheCrossPromo ()
	{
		GameSession.Launch ();
		SC_Manager.i_Coins = 57;
		// The relaunch below resets the static, so the look can show 57 only if it was read back
		// from the file.
		SC_ManagerSaveSystem.Save ();

		GameSession.Launch (GameSession.PrefsFile);
		string s_Look = GameSession.Do ("look");

		Assert.Contains ("Play: sprite PlayButton at (640, 396)", s_Look);
		Assert.Contains ("Coins: text \"57\"", s_Look);
		Assert.Contains ("CrossPromo: image PromoBackground", s_Look);
		Assert.DoesNotContain ("GAME OVER", s_Look);
	}

	[Fact]
	public void FirstLaunchOwnsTheDefaultsAndProgressComesBackOnTheNextStart ()
	{
		GameSession.Launch ();
		// Of 13 heroes only 12 is owned at first, and of 15 balls only 14.
		Assert.Equal (new[] { "12" }, SC_Manager.Dic_PlayerID_Purchased.Where (kv => kv.Value).Select (kv => kv.Key));
		Assert.Equal (13, SC_Manager.Dic_PlayerID_Purchased.Count);
		Assert.Equal (new[] { "14" }, SC_Manager.Dic_BallID_Purchased.Where (kv => kv.Value).Select (kv => kv.Key));
		Assert.Equal (15, SC_Manager.Dic_BallID_Purchased.Count);
		Assert.True (SC_Manager.b_HasGift);

		GameSession.Play ();
		// Fifteen idle seconds let the hero die; on the game over screen (640, 160) takes the
		// first gift, hence at least 100 coins.
		GameSession.Do ("wait 15", "tap 640 160", "wait 3");
		Assert.True (SC_Manager.i_BestScore > 0);
		Assert.True (SC_Manager.i_Coins >= 100);
		int i_Coins = SC_Manager.i_Coins, i_Best = SC_Manager.i_BestScore;
		DateTime NextGift = SC_Manager.NextGiftTime;

		GameSession.Launch (GameSession.PrefsFile);
		Assert.Equal (i_Coins, SC_Manager.i_Coins);
		Assert.Equal (i_Best, SC_Manager.i_BestScore);
		Assert.Equal (NextGift, SC_Manager.NextGiftTime);
		// The saved NextGiftTime comes back too, so the gift is not ready again.
		Assert.False (SC_Manager.b_HasGift);
		Assert.True (SC_Manager.Dic_PlayerID_Purchased["12"]);
		Assert.Equal (14, SC_Manager.i_LastIDBallUsed);
	}

	[Fact]
	public void CrossPromoBlocksButtonsAndMutesUntilItFadesOut ()
	{
		GameSession.Launch ();
		// Under the promo, a tap where Play sits opens the store address with WooshJ at 0 and
		// starts nothing.
		string s_Blocked = GameSession.Do ("tap 640 396", "wait 0.2");
		Assert.Contains ("Sound: WooshJ at 0", s_Blocked);
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.puckgame", s_Blocked);
		Assert.False (SC_Manager.b_GameStarted);

		// 0.3 s after closing, the promo is still shown and buttons stay locked; 0.3 s more and it
		// is gone, the volume back at 1.
		GameSession.Do (GameSession.s_ClosePromo, "wait 0.3");
		Assert.NotNull (GameSession.Seen ("CrossPromo"));
		Assert.False (SC_ManagerButton.b_canPushButton);
		GameSession.Do ("wait 0.3");
		Assert.Null (GameSession.Seen ("CrossPromo"));
		Assert.Equal (1f, AudioListener.volume);

		Assert.Contains ("Sound: Button at 1", GameSession.Do ("tap 640 396", "wait 0.2"));
		Assert.True (SC_Manager.b_GameStarted);
	}

	[Fact]
	public void EscapeQuitsFromTheStartAndGameOverScreensOnly ()
	{
		GameSession.Launch ();
		GameSession.Do ("key escape");
		Assert.True (Host.QuitRequested);

		GameSession.Launch ();
		GameSession.Play ();
		GameSession.Do ("key escape");
		Assert.False (Host.QuitRequested);
		GameSession.Do ("wait 15", "key escape");
		Assert.True (Host.QuitRequested);
	}

	[Fact]
	public void TextsFollowTheDeviceLanguageWithEnglishOtherwise ()
	{
		CultureInfo Saved = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo ("fr-FR");
			GameSession.Launch ();
			// fr-FR gives French; de-DE maps to SystemLanguage.German yet gets the English text.
			Assert.Equal ("Jouer", SC_LangageManager.GetText (0));
			CultureInfo.CurrentUICulture = new CultureInfo ("de-DE");
			GameSession.Launch ();
			Assert.Equal ("Play", SC_LangageManager.GetText (0));
		}
		finally
		{
			CultureInfo.CurrentUICulture = Saved;
		}
	}
}
