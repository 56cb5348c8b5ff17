using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

using SampleClassLibrary;


/// <summary>
/// Holds the mapping from store SKUs to character and ball IDs, plus the price labels for the shop.
/// </summary>
public class SC_PurchaseManager : MonoBehaviour
{
	
	static SC_PurchaseManager _instance;

	static bool b_isInited = false;

	public List<InAppPurchases> Li_CharSkusToIds;
	public List<InAppPurchases> Li_BallSkusToIds;

	static public string s_BallPrice;
	static public string s_CharPrice;

	public Text text_BallPrice;
	public Text text_CharPrice;


	void Awake ()
	{
		// The static entry points below rely on this single registered instance.
		_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
	}

	public static void TryPurchaseBall (string _id) {
	}
	
	public static void TryPurchaseChar (string _id) {
	}

	public void TryRemoveAds () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

}

/// <summary>
/// Maps a store SKU to the ID used as a key in the purchased dictionaries.
/// </summary>
[System.Serializable]
public class InAppPurchases
{
	public string s_Sku;
	public string s_ID;
}
