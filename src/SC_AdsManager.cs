using UnityEngine;
using UnityEngine;


/// <summary>
/// Static so callers need no reference to this component.
/// </summary>
public class SC_AdsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public static void FetchAds () {
	}

	public static void ShowAds () {

	}
}
