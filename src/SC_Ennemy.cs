/*
 * Drives one pooled enemy: OnEnable resets life and speed and takes a HUD life bar, and OnDisable
 * hands the bar back. Update moves the enemy with the scrolling world and ends the hit flash. Each
 * trigger hit removes life until KillEnnemy pays coins and plays the death.
 */
using UnityEngine;

public class SC_Ennemy : MonoBehaviour {

    public int i_StartLife = 2;
    int i_Life = 2;

    public Vector2 V2_HorizontalSpeedLimits = new Vector2(1.7f, 2.3f);
    float f_HorizontalSpeed;
    float f_NoScrollHorizontalSpeed;

    Transform T_Ennemy;

    public Animator EnnemyAnimator;

    bool b_EnnemyDead;

    public SpriteRenderer SprRenderer;
    /// <summary>
    /// The flash colour is fully transparent, so the sprite vanishes while hit; the bar's flash is
    /// white with zero alpha.
    /// </summary>
    Color Col_Flash = new Color(0f, 0f, 0f, 0f);
    Color Col_Normal = new Color(1f, 1f, 1f, 1f);
    Color Col_FlashBar = new Color(1f, 1f, 1f, 0f);

    public Vector2 V2_RandomCoins = new Vector2(1f, 3f);

    bool b_EnnemyJustHitted;
    float f_Timer;
    float f_Duration;

    // Life bar
    public Transform T_Bar;

    public string s_SoundName;

    void Awake()
    {
        T_Ennemy = transform;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        b_EnnemyDead = false;
        f_HorizontalSpeed = Random.Range(V2_HorizontalSpeedLimits.x, V2_HorizontalSpeedLimits.y);
        // The base speed is 1.7 to 2.3, so this is about -5.3 to -4.7. Moving left by a negative
        // amount carries the enemy right while the background stands still.
        f_NoScrollHorizontalSpeed = f_HorizontalSpeed - 7f;
        i_Life = i_StartLife;

        T_Bar = SC_HUD.SetLifeBar(T_Ennemy);
        if (SC_Manager.b_GameStarted)
        {
            SC_SoundManager.PlaySoundEffect(s_SoundName, 0.3f);
        }
    }

    void OnDisable()
    {
        T_Bar = SC_HUD.RemoveLifeBar(T_Bar);
    }

    void Update()
    {
        if (SC_EnnemyGenerator.b_ScrollEnable && SC_EnnemyGenerator.b_BackgroundIsMoving)
        {
            T_Ennemy.Translate(Vector3.left * Time.deltaTime * f_HorizontalSpeed);
        }
        else if(SC_EnnemyGenerator.b_ScrollEnable && !SC_EnnemyGenerator.b_BackgroundIsMoving && !b_EnnemyDead)
        {
            // A dead enemy stops moving while the background is still. While the background
            // scrolls, it moves at f_HorizontalSpeed, which KillEnnemy sets to 3.5.
            T_Ennemy.Translate(Vector3.left * Time.deltaTime * f_NoScrollHorizontalSpeed);
        }

        // Unscaled time lets the flash end on schedule even if Time.timeScale is lowered.
        if (b_EnnemyJustHitted && Time.unscaledTime > (f_Timer + f_Duration))
        {
            b_EnnemyJustHitted = false;
            SprRenderer.color = Col_Normal;
            T_Bar.GetComponent<SpriteRenderer>().color = Col_Normal;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Once dead, further hits are ignored, so coins and the kill count are given only once.
        if (!b_EnnemyDead)
        {
            HitEnnemy();
            SC_TimeManager.FreezeFrame(0.1f);
            SC_CameraSystem.StartShake(0.1f);

            // A double-speed ball removes two life and flashes twice as long; with a start life of
            // 2, one such hit kills.
            if (SC_Ball.ReadDoubleSpeed())
            {
                i_Life -= 2;
                f_Duration = 0.2f;
            }
            else
            {
                i_Life--;
                f_Duration = 0.1f;
            }

            SC_HUD.ChangeLifeBarSprite(T_Bar, i_Life, i_StartLife);
            SC_Ball.EnnemyPushBall(1.02f, false);
            if (i_Life <= 0)
            {
                KillEnnemy();
            }
            else
            {
                SC_SoundManager.PlaySoundEffect("FrappeE", 1f);
            }
        }
    }

    void KillEnnemy()
    {
        // Integer Random.Range excludes its maximum, hence the +1: limits (1, 3) give 1 to 3
        // coins.
        SC_CoinManager.STATIC_AddCOINS(T_Ennemy.position,Random.Range((int)V2_RandomCoins.x, (int)V2_RandomCoins.y+1));
        EnnemyAnimator.Play("Death", -1, 0f);
        f_HorizontalSpeed = 3.5f;

        b_EnnemyDead = true;

        SC_SoundManager.PlaySoundEffect("MortE", 1f);
        SC_Manager.i_EnnemiesKilled++;
        SC_SocialManager.STATIC_CheckEnnemiesKilledAchievments();
    }

    void HitEnnemy()
    {
        SprRenderer.color = Col_Flash;
        T_Bar.GetComponent<SpriteRenderer>().color = Col_FlashBar;
        b_EnnemyJustHitted = true;
        f_Timer = Time.unscaledTime;
    }
}
