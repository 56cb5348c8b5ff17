/*
 * Plays the punch animation on a mouse click while the player lives and both punch flags allow it.
 * The click clears SC_PlayerHitCollider.b_BallTouched, so the coming swing can hit the ball.
 * StaticKillPlayer sets the shared death flag, and clearing it plays the run animation again.
 */
using UnityEngine;

public class SC_CharacterController : MonoBehaviour {

    public Animator _AnimPlayer;

	public bool b_CanPunch = true, b_PlaCanPunch = true;
	public static bool b_StaticCanPunch = true;

    static SC_CharacterController _instance;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        if (!b_PlayerIsDead)
        {
			if(Input.GetMouseButtonDown(0) && b_CanPunch && b_StaticCanPunch)
			{
            	_AnimPlayer.Play("HeroPunch", -1, 0);
	            SC_PlayerHitCollider.b_BallTouched = false;
				SC_SoundManager.PlaySoundEffect("WooshJ", 1);
			}
        }

    }



    public static bool b_PlayerIsDead;

    public static void StaticKillPlayer(bool b_)
    {
        b_PlayerIsDead = b_;

        if(!b_)
        {
            _instance._AnimPlayer.Play("HeroRun", -1, 0);
        }
    }

	
}
