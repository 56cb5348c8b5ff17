/*
 * Shows the gift panel and pays a random coin gift once the saved next-gift time has passed. It
 * then hides the panel and schedules the next gift five hours later. VerifyGift only sets
 * b_HasGift; GetGift pays, saves and closes the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SC_GiftManager : MonoBehaviour {

    public GameObject GA_GiftSystem;
    static SC_GiftManager _instance;
    public Text Text_GiftText;
    public Text Text_Coins;
    public RectTransform RectT_Gift;

    bool b_ButtonPressed = false;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        ShowGift(false);
        VerifyGift();
    }

    public static void ShowGift(bool b_)
    {
        _instance.GA_GiftSystem.SetActive(b_);

        if(b_)
        {
            _instance.b_ButtonPressed = false;
            _instance.Text_GiftText.gameObject.SetActive(true);
            _instance.Text_Coins.gameObject.SetActive(false);
        }
    }

    public static void VerifyGift()
    {
        // A pending gift stays pending until it is claimed, whatever the clock does.
        if (!SC_Manager.b_HasGift)
        {
            if (SC_Manager.NextGiftTime < DateTime.Now)
            {
                SC_Manager.b_HasGift = true;
            }
        }
    }

    public void GetGift()
    {
        // Blocks repeat presses until ShowGift(true) resets the flag.
        if (!b_ButtonPressed)
        {
            b_ButtonPressed = true;

            // Integer Random.Range excludes the maximum, so the gift is 40 to 249 coins; the first
            // gift is always 100.
            int i_Rand = UnityEngine.Random.Range(40, 250);

            if (SC_Manager.b_IsFirstGift)
            {
                SC_Manager.b_IsFirstGift = false;
                i_Rand = 100;
            }

            Text_GiftText.gameObject.SetActive(false);
            Text_Coins.gameObject.SetActive(true);
            Text_Coins.text = "+ " + i_Rand;

            SC_CoinManager.STATIC_AddGiftCOINS(RectT_Gift.anchoredPosition, i_Rand);

            StartCoroutine("HideGiftCoroutine");

            SC_Manager.b_HasGift = false;
            SC_Manager.NextGiftTime = DateTime.Now.AddSeconds(18000);
            SC_ManagerSaveSystem.Save();
        }
    }

    IEnumerator HideGiftCoroutine()
    {
        yield return new WaitForSeconds(2f);
        ShowGift(false);
        // Hides and then shows the game-over menu, so its showing code runs again after the gift
        // closes.
        SC_UIManager.STATIC_ShowGameOverMenu(false);
        SC_UIManager.STATIC_ShowGameOverMenu(true);
    }
}
