/*
 * Lets a swing return the ball when the ball is inside this trigger during a punch window. The
 * window flags are public and set from outside; each frame Update checks them, plays one push,
 * freeze, shake and sound, and then blocks further hits until the next click clears b_BallTouched.
 */
using UnityEngine;

public class SC_PlayerHitCollider : MonoBehaviour
{
	bool b_BallIsIn;
	public bool b_TimeFrame;
	public bool b_SuperTimeFrame;
	public static bool b_BallTouched = false;

	public ParticleSystem Part_SuperPunch;

	void Update()
	{

		// The super window is checked first, so when both windows are open the double-speed push
		// wins.
		if(b_BallIsIn && b_SuperTimeFrame && !b_BallTouched)
		{
            SC_Ball.PlayerPushBall(1.02f, true);
            SC_TimeManager.FreezeFrame(.2f);
            SC_CameraSystem.StartShake(.2f);
            b_BallIsIn = false;
			// Blocks a second hit from the same swing; SC_CharacterController clears it on the
			// next click.
			b_BallTouched = true;
			SC_SoundManager.PlaySoundEffect("FrappeFarpaitJ", 1);
			Part_SuperPunch.Play(true);
    	}
		else if(b_BallIsIn && b_TimeFrame && !b_BallTouched)
		{
            SC_Ball.PlayerPushBall(1.02f, false);
            SC_TimeManager.FreezeFrame(.1f);
            SC_CameraSystem.StartShake(.1f);
            b_BallIsIn = false;
			b_BallTouched = true;
			SC_SoundManager.PlaySoundEffect("FrappeJ", 1);
		}

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		b_BallIsIn = true;
	}

	void OnTriggerExit2D (Collider2D other)
	{
		b_BallIsIn = false;
	}

}
