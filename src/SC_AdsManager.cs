using UnityEngine;
using Ads;


/// <summary>
/// Static so callers need no reference to this component.
/// </summary>
public class SC_AdsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FetchAds ();
	}

	public static void FetchAds () {
		Interstitial.Fetch ();
	}

	/// <summary>
	/// Shows the fetched interstitial unless the player paid to remove ads.
	/// </summary>
	public static void ShowAds () {
		if (!SC_Manager.b_AdsRemoved)
		{
			Interstitial.Show ();
		}
	}
}
