using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveSystemTests
{
	[Fact]
	public void SaveThenLoadBringsBackProgress ()
	{
		Host.PlayerPrefsFile = Path.GetTempFileName ();
		File.Delete (Host.PlayerPrefsFile);
		DateTime giftTime = new DateTime (2027, 1, 2, 3, 4, 5);
		SC_Manager.i_Coins = 321;
		SC_Manager.i_BestScore = 88;
		SC_Manager.Dic_PlayerID_Purchased = new Dictionary<string, bool> { { "3", true }, { "12", true } };
		SC_Manager.Dic_BallID_Purchased = new Dictionary<string, bool> { { "14", true }, { "2", false } };
		SC_Manager.NextGiftTime = giftTime;
		SC_ManagerSaveSystem.Save ();

		SC_Manager.i_Coins = 0;
		SC_Manager.i_BestScore = 0;
		SC_Manager.Dic_PlayerID_Purchased = null;
		SC_Manager.Dic_BallID_Purchased = null;
		SC_Manager.NextGiftTime = default (DateTime);
		SC_ManagerSaveSystem.Load ();

		Assert.Equal (321, SC_Manager.i_Coins);
		Assert.Equal (88, SC_Manager.i_BestScore);
		Assert.True (SC_Manager.Dic_PlayerID_Purchased["3"]);
		Assert.True (SC_Manager.Dic_BallID_Purchased["14"]);
		Assert.False (SC_Manager.Dic_BallID_Purchased["2"]);
		Assert.Equal (giftTime, SC_Manager.NextGiftTime);
	}
}
