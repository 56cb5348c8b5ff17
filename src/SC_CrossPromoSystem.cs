/*
 * Shows an overlay that blocks buttons and mutes audio from Awake. OpenStore opens a store page.
 * CloseAd fades the banner and background out over 0.5 s while raising the volume, then re-enables
 * buttons, sets full volume and deactivates the overlay.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class SC_CrossPromoSystem : MonoBehaviour
{
	bool b_AdClosed = false;

	public Image I_BackGround;
	public Image I_Banner;

	void Awake ()
	{
		SC_ManagerButton.b_canPushButton = false;
		
		AudioListener.volume = 0.0f;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OpenStore ()
	{	
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.puckgame");
	}

	public void CloseAd ()
	{
		// The flag makes repeated taps start only one fade.
		if (!b_AdClosed)
		{
			b_AdClosed = true;
			StartCoroutine ("CloseAdCoroutine");
		}
	}

	IEnumerator CloseAdCoroutine ()
	{
		float f_StartTime = Time.timeSinceLevelLoad;
		float f_Delay = 0.5f;
		
		Color CurrBannerColor = I_Banner.color;
		Color CurrBackColor = I_BackGround.color;
		// The banner fades from alpha 1, but the background from its own starting alpha, so both
		// reach 0 together.
		float f_StartAlphaBack = CurrBackColor.a;
		
		while (Time.timeSinceLevelLoad < f_StartTime + f_Delay)
		{
			CurrBannerColor.a = Mathf.Lerp (1.0f, 0.0f, (Time.timeSinceLevelLoad - f_StartTime) / f_Delay);
			I_Banner.color = CurrBannerColor;
			
			CurrBackColor.a = Mathf.Lerp (f_StartAlphaBack, 0.0f, (Time.timeSinceLevelLoad - f_StartTime) / f_Delay);
			I_BackGround.color = CurrBackColor;
			
			AudioListener.volume = Mathf.Lerp (0.0f, 1.0f, (Time.timeSinceLevelLoad - f_StartTime) / f_Delay);
			
			yield return null;
		}
		
		// Set after the loop, so buttons stay blocked until the fade completes.
		SC_ManagerButton.b_canPushButton = true;
			
		AudioListener.volume = 1.0f;
		
		gameObject.SetActive (false);
	}
}
