/*
 * Entering this trigger pushes the ball with -1 on the left border, also arming the player death
 * collider, or 1 otherwise, then plays a hit sound, freezes frames and shakes the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class SC_BorderScreenTrigger : MonoBehaviour {
	public bool b_LeftBorder;

	void Start () {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (b_LeftBorder)
        {
            SC_Ball.EnnemyPushBall(-1f, false);
            SC_PlayerDeathCollider.b_TriggerEnable = true;
        }
        else
        {
            SC_Ball.EnnemyPushBall(1f, false);
        }

        SC_SoundManager.PlaySoundEffect("FrappeE", 1f);
        SC_TimeManager.FreezeFrame(0.1f);
        SC_CameraSystem.StartShake(0.1f);
    }
}
