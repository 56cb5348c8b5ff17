/*
 * Holds the game's shared state in static fields, most of them saved by SC_ManagerSaveSystem, and
 * loads that saved state in Awake. Update quits the app on Escape from the start or game-over
 * screen. StartLevel and ResetLevel switch the other systems into play and back to a fresh run.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_Manager : MonoBehaviour {
    // Variables statiques du save system
	public static float f_CurrScore = 0;
    public static int i_BestScore = 0;
    public static int i_Coins = 0;
    public static bool b_GameStarted = false;
    public static int i_GamesEnded = 0;
    public static Dictionary<string, bool> Dic_PlayerID_Purchased;
    public static Dictionary<string, bool> Dic_BallID_Purchased;
    public static int i_LastIDPlayerUsed = 0;
    public static int i_LastIDBallUsed = 0;
    public static bool b_HasGift = false;
    public static bool b_IsFirstGift = false;
    public static int i_EnnemiesKilled = 0;
    public static System.DateTime NextGiftTime;
    public static bool b_AdsRemoved = false;

    // Variable du manager du jeu
    public static bool b_OnStartScreen = true;

    void Awake()
    {
        // Loading in Awake fills the statics before any Start method reads them.
        SC_ManagerSaveSystem.Load();
    }

	void Start () {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SC_UIManager.b_ISonStartScreen || SC_UIManager.b_ISonGameOverScreen)
            {
                Application.Quit();
            }
        }
    }

    void StartLevel()
    {
        b_GameStarted = true;
        SC_UIManager.STATIC_ShowStartMenu(false);
        SC_HUD.STATIC_ShowTextesInterface(true);
        SC_Ball.STATIC_ShowBall();
        b_OnStartScreen = false;
        SC_Tuto.ShowTuto(true);
    }

    void ResetLevel()
    {
        SC_CharacterController.StaticKillPlayer(false);
        SC_EnnemyGenerator.StaticBackgroundIsMoving(true);
        SC_BackgroundSystem.StaticStartScrolling(true);
        SC_Ball.StartBall();
        SC_PlayerDeathCollider.b_TriggerEnable = false;
        // Score is reset before enemies are cleared, so the fresh pick made in ClearEnnemies is
        // limited to type 0.
        SC_Manager.f_CurrScore = 0f;
        SC_UIManager.STATIC_ShowGameOverMenu(false);
        SC_EnnemyGenerator.STATIC_ClearEnnemies();

        // Counts divisible by 3 reload the background and counts divisible by 5 fetch ads, so
        // counts 0 and 15 do both.
        if (i_GamesEnded % 3 == 0)
        {
            SC_BackgroundSystem.STATICLoadBackground();
        }

        if ((i_GamesEnded % 5) == 0)
        {
            SC_AdsManager.FetchAds();
        }

        SC_Tuto.ShowTuto(true);
    }
}
