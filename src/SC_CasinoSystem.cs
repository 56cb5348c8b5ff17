/*
 * Runs a paid random draw: for 100 coins it picks one character or ball across both shops, marks
 * it owned and plays the casino animation, and a coroutine later reveals the prize. OnEnable
 * toggles the buy buttons by balance. After the reveal, GoToShop returns to the character or ball
 * store, depending on the b_ISaChar flag set by the draw.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SC_CasinoSystem : MonoBehaviour {

    public Animator CasinoAnimator;

    public GameObject BuyButton;
    public GameObject BuyButtonGrey;
    public GameObject BackButton;

    public GameObject GA_ButterHero;
    public Image Img_RendHero;

    public Text TXT_GiftName;

    public Image Img_WhiteScreen;

    /// <summary>
    /// Draw result; after a ball win it holds the ball index, not the combined index.
    /// </summary>
    int i_RandomWin = 0;
    bool b_ISaChar;

    public GameObject GA_NewText;

    void Start () {
    }
	
	void Update () {
	
	}

    /// <summary>
    /// The grey button shows when the balance is under 100, so a draw can only start from the
    /// active button.
    /// </summary>
    void OnEnable()
    {
        if (SC_Manager.i_Coins < 100)
        {
            BuyButtonGrey.SetActive(true);
            BuyButton.SetActive(false);
        }
        else
        {
            BuyButtonGrey.SetActive(false);
            BuyButton.SetActive(true);
        }
    }

    public void BuyRandomCharBall()
    {
        if(SC_Manager.i_Coins >= 100)
        {
            CasinoAnimator.Play("CasinoAnim", -1, 0f);
            SC_SoundManager.PlaySoundEffect("Casino", 1f);
            SC_Manager.i_Coins -= 100;
            SC_UIManager.STATIC_UpdateCoinsText();
            BuyButton.SetActive(false);
            BackButton.SetActive(false);

            // One range covers both shops, characters first. With 5 characters and 8 balls,
            // Range(0, 13) gives 0 to 12, and 7 becomes ball 2 below.
            i_RandomWin = Random.Range(0, (SC_ShopSelection.GetCharCount() + SC_BallShop.GetBallCount()));

            // The "new" label shows only if the prize was not already owned, so ownership is read
            // before AddChar marks it.
            if (i_RandomWin < SC_ShopSelection.GetCharCount())
            {
                if (SC_Manager.Dic_PlayerID_Purchased[SC_ShopSelection.GetCharID(i_RandomWin)])
                {
                    GA_NewText.SetActive(false);
                }
                else
                {
                    GA_NewText.SetActive(true);
                }

                SC_ShopSelection.AddChar(SC_ShopSelection.GetCharID(i_RandomWin));
                Img_RendHero.sprite = SC_ShopSelection.GetCharSprite(i_RandomWin);
                TXT_GiftName.text = SC_ShopSelection.GetHeroName(i_RandomWin);
                b_ISaChar = true;
                StartCoroutine("ShowBallCharCoroutine");
            }
            else if(i_RandomWin >= SC_ShopSelection.GetCharCount())
            {
                i_RandomWin -= SC_ShopSelection.GetCharCount();

                if (SC_Manager.Dic_BallID_Purchased[SC_BallShop.GetBallID(i_RandomWin)])
                {
                    GA_NewText.SetActive(false);
                }
                else
                {
                    GA_NewText.SetActive(true);
                }

                SC_BallShop.AddBall(SC_BallShop.GetBallID(i_RandomWin));
                // The won ball is also recorded as the last ball used, by its shop index.
                SC_Manager.i_LastIDBallUsed = i_RandomWin;
                Img_RendHero.sprite = SC_BallShop.GetBallSprite(i_RandomWin);
                TXT_GiftName.text = SC_BallShop.GetBallName(i_RandomWin);
                b_ISaChar = false;
                StartCoroutine("ShowBallCharCoroutine");
            }
        }

        // Saves on every call, including when the balance was too low and nothing changed.
        SC_ManagerSaveSystem.Save();
    }

    public void GoToShop()
    {
        GA_ButterHero.SetActive(false);
        CasinoAnimator.gameObject.SetActive(true);

        // Buttons hidden during the draw are restored here for the next visit.
        BuyButton.SetActive(true);
        BackButton.SetActive(true);

        SC_UIManager.ShowCasinoSystem(false);

        if(b_ISaChar)
        {
            SC_UIManager.STATIC_ShowStoreCharSelectionScreen();
        }
        else
        {
            SC_UIManager.STATIC_ShowStartMenu(false);
            SC_UIManager.STATIC_ShowGameOverMenu(false);
            SC_UIManager.ShowBallStore(true);
        }
    }

    IEnumerator ShowBallCharCoroutine()
    {
        // Waits 4 seconds for the casino animation, then flashes the white screen for 0.05 seconds
        // before the prize panel appears.
        yield return new WaitForSeconds(4f);

        CasinoAnimator.gameObject.SetActive(false);

        Img_WhiteScreen.enabled = true;
        SC_SoundManager.PlaySoundEffect("MortJ", 1f);
        yield return new WaitForSeconds(0.05f);
        Img_WhiteScreen.enabled = false;

        GA_ButterHero.SetActive(true);
    }
}
