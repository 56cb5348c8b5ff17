/*
 * A serializable record of player progress: score and kill counters, coins, purchase flags keyed
 * by string ID, last used IDs, gift state and an ads flag.
 */
using System;
using System.Collections.Generic;

[Serializable]
class PlayerData
{
	public int i_BestScore;
	public int i_Coins;
	public int i_EnnemiesKilled;

	public Dictionary<string, bool> Dic_PlayerID_Purchased;
	public Dictionary<string, bool> Dic_BallID_Purchased;
	public int i_LastIDPlayerUsed;
	public int i_LastIDBallUsed;

	public bool b_HasGift;
	public bool b_IsFirstGift;
	public DateTime NextGiftTime;

	public bool b_AdsRemoved;
}
