/*
 * Saves and restores the progress fields of SC_Manager as one JSON string under the PlayerPrefs
 * key "PlayerData", converting through PlayerData with Newtonsoft.Json. When no save exists, Load
 * sets first-run defaults: every character and ball unowned except one starter each, and a first
 * gift pending.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

public class SC_ManagerSaveSystem : MonoBehaviour {

    static SC_ManagerSaveSystem _instance;
    
	void Awake()
	{
		_instance = this;
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

    public static void Save()
    {
        PlayerData data = new PlayerData();
        data.i_BestScore = SC_Manager.i_BestScore;
        data.i_Coins = SC_Manager.i_Coins;
        data.Dic_PlayerID_Purchased = SC_Manager.Dic_PlayerID_Purchased;
        data.Dic_BallID_Purchased = SC_Manager.Dic_BallID_Purchased;
        data.i_LastIDBallUsed = SC_Manager.i_LastIDBallUsed;
        data.i_LastIDPlayerUsed = SC_Manager.i_LastIDPlayerUsed;
        data.b_HasGift = SC_Manager.b_HasGift;
        data.b_IsFirstGift = SC_Manager.b_IsFirstGift;
        data.i_EnnemiesKilled = SC_Manager.i_EnnemiesKilled;
        data.NextGiftTime = SC_Manager.NextGiftTime;
        data.b_AdsRemoved = SC_Manager.b_AdsRemoved;

        // Only the fields copied above are saved; f_CurrScore and game flags such as b_GameStarted
        // are not.
        PlayerPrefs.SetString("PlayerData", JsonConvert.SerializeObject(data));
    }

    public static void Load()
    {
        // PlayerPrefs returns an empty string for a missing key, so a first run takes the default
        // branch.
        if (PlayerPrefs.GetString("PlayerData") != string.Empty)
        {
            PlayerData loadedData = JsonConvert.DeserializeObject<PlayerData>(PlayerPrefs.GetString("PlayerData"));

            SC_Manager.i_BestScore = loadedData.i_BestScore;
            SC_Manager.i_Coins = loadedData.i_Coins;
            SC_Manager.Dic_PlayerID_Purchased = loadedData.Dic_PlayerID_Purchased;
            SC_Manager.Dic_BallID_Purchased = loadedData.Dic_BallID_Purchased;
            SC_Manager.i_LastIDBallUsed = loadedData.i_LastIDBallUsed;
            SC_Manager.i_LastIDPlayerUsed = loadedData.i_LastIDPlayerUsed;
            SC_Manager.b_HasGift = loadedData.b_HasGift;
            SC_Manager.b_IsFirstGift = loadedData.b_IsFirstGift;
            SC_Manager.i_EnnemiesKilled = loadedData.i_EnnemiesKilled;
            SC_Manager.NextGiftTime = loadedData.NextGiftTime;
            SC_Manager.b_AdsRemoved = loadedData.b_AdsRemoved;


        }
        else
        {
            SC_Manager.Dic_PlayerID_Purchased = new Dictionary<string, bool>();
            SC_Manager.Dic_BallID_Purchased = new Dictionary<string, bool>();

            // Keys are shop indices as strings, "0" up to count − 1, with the counts read from
            // SC_ShopSelection and SC_BallShop at load time.
            for (int i = 0; i < SC_ShopSelection.GetCharCount(); i++)
            {
                SC_Manager.Dic_PlayerID_Purchased[i.ToString()] = false;
            }

            for (int i = 0; i < SC_BallShop.GetBallCount(); i++)
            {
                SC_Manager.Dic_BallID_Purchased[i.ToString()] = false;
            }

            // Character "12" and ball "14" start owned and selected; the last-used ids match these
            // keys as numbers.
            SC_Manager.Dic_PlayerID_Purchased["12"] = true;
            SC_Manager.Dic_BallID_Purchased["14"] = true;
            SC_Manager.i_LastIDBallUsed = 14;
            SC_Manager.i_LastIDPlayerUsed = 12;
            // A gift is pending on first run and flagged as the first, so GetGift pays exactly 100
            // coins.
            SC_Manager.b_HasGift = true;
            SC_Manager.b_IsFirstGift = true;
        }

    }

}
