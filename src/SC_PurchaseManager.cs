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
	public string s_RemoveAdsSku;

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
		// The shops show the price of the first SKU of each list.
		s_CharPrice = InAppStore.GetPrice (Li_CharSkusToIds [0].s_Sku);
		s_BallPrice = InAppStore.GetPrice (Li_BallSkusToIds [0].s_Sku);
		text_CharPrice.text = s_CharPrice;
		text_BallPrice.text = s_BallPrice;
		b_isInited = true;
	}

	/// <summary>
	/// Only a paid answer from the store adds the ball and saves; an ID with no SKU asks nothing.
	/// </summary>
	public static void TryPurchaseBall (string _id) {
		InAppPurchases Purchase = _instance.Li_BallSkusToIds.Find (item => item.s_ID == _id);
		if (Purchase != null)
		{
			InAppStore.Purchase (Purchase.s_Sku, (s_Sku, b_Paid) => {
				if (b_Paid)
				{
					SC_BallShop.AddBall (_id);
					SC_ManagerSaveSystem.Save ();
				}
			});
		}
	}
	
	public static void TryPurchaseChar (string _id) {
		InAppPurchases Purchase = _instance.Li_CharSkusToIds.Find (item => item.s_ID == _id);
		if (Purchase != null)
		{
			InAppStore.Purchase (Purchase.s_Sku, (s_Sku, b_Paid) => {
				if (b_Paid)
				{
					SC_ShopSelection.AddChar (_id);
					SC_ManagerSaveSystem.Save ();
				}
			});
		}
	}

	public void TryRemoveAds () {
		InAppStore.Purchase (s_RemoveAdsSku, (s_Sku, b_Paid) => {
			if (b_Paid)
			{
				SC_Manager.b_AdsRemoved = true;
				SC_ManagerSaveSystem.Save ();
			}
		});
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
