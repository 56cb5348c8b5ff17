/*
 * Opens the app's page on one of three mobile stores through Application.OpenURL, one private
 * method per store.
 */
using UnityEngine;

public class SC_OpenStore : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	void OpenUrliOS()
	{
		Application.OpenURL("https://itunes.apple.com/app/id972629433");
	}
	
	void OpenUrlAndroid()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZennoLix.ButterPunch");
	}
	
	void OpenUrlWindowsStore()
	{
		Application.OpenURL("http://www.windowsphone.com/fr-fr/store/app/butter-punch/41d77cb7-3525-428d-8536-a0314ef9c932");
	}
}
