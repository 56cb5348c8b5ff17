/*
 * Ends a run when something enters this trigger while b_TriggerEnable is set. It stops the
 * scrolling, the enemies and the ball, and plays the death effects. It also counts the ended game,
 * and half a second later the coroutine shows the game-over menu and saves.
 */
using UnityEngine;
using System.Collections;

public class SC_PlayerDeathCollider : MonoBehaviour
{
	public Animator PlayerAnimator;

	public static bool b_TriggerEnable;

	void Start ()
	{
		
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if(b_TriggerEnable)
		{
			SC_GiftManager.VerifyGift();

			SC_BackgroundSystem.StaticStartScrolling(false);
			SC_EnnemyGenerator.StaticBackgroundIsMoving(false);
			SC_Ball.StopBall();
			PlayerAnimator.Play("HeroDeath", -1, 0);
			SC_CharacterController.StaticKillPlayer(true);
			SC_TimeManager.FreezeFrame(.1f);
			SC_CameraSystem.StartShake(.1f);
			StartCoroutine("DeathCoroutine");
			SC_SoundManager.PlaySoundEffect("MortJ", 1);
			SC_Tuto.ShowTuto(false);
			SC_Manager.i_GamesEnded++;

			// Ads show on every fifth ended game: counts 5, 10, 15 and so on.
			if(SC_Manager.i_GamesEnded % 5 == 0)
			{
				SC_AdsManager.ShowAds();
			}
		}
	}

	IEnumerator DeathCoroutine()
	{
		yield return new WaitForSeconds(.5f);
		SC_UIManager.STATIC_ShowGameOverMenu(true);
		SC_ManagerSaveSystem.Save();
	}
}
