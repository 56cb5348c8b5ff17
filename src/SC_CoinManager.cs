/*
 * Adds coins to the balance and animates the gain: a pool of ten UI coins flies from the source
 * point to a fixed HUD target in a staggered burst while the coin text pulses. Both static entry
 * points update the balance and text first, store the start point in canvas coordinates, then
 * start the scale and flight coroutines. Start must fill the pool before either entry point is
 * used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SC_CoinManager : MonoBehaviour {

    static SC_CoinManager _instance;

	public GameObject GA_PrefabCoin;
	public List<RectTransform> Li_T_Coins;
    public RectTransform RectT_FixedCoinDestination;

	public Camera _Cam;
	public RectTransform _Canvas;

	Vector2 V2_TargetPosition;

	public RectTransform Text_Coins;

    public AnimationCurve AC_Curve;

	void Awake()
	{
		_instance = this;
	}

	void Start () {
		InitCoins();
	}
	
	void Update () {
	
	}

	void InitCoins()
	{
		// Ten coins are made once and kept inactive; an active coin is one currently in flight.
		Li_T_Coins = new List<RectTransform>();

		for (int i = 0; i < 10; i++)
		{
			GameObject Coin = Instantiate(GA_PrefabCoin,Vector3.zero,Quaternion.identity) as GameObject;
			Li_T_Coins.Add(Coin.GetComponent<RectTransform>());
			Li_T_Coins[i].SetParent(transform);
			Li_T_Coins[i].gameObject.SetActive(false);
        }
	}

	public static void STATIC_AddCOINS(Vector3 V3_CoinsPosition, int i_NbCoins)
	{
        SC_Manager.i_Coins += i_NbCoins;
        _instance.StartCoroutine("CoinScaleCoroutine");
        SC_UIManager.STATIC_UpdateCoinsText();
        // Viewport coordinates run 0 to 1, so scaling by the canvas size measures from the
        // canvas's bottom-left corner. On an 800 by 600 canvas, viewport (0.5, 0.25) becomes (400,
        // 150).
        _instance.V2_TargetPosition = new Vector2(_instance._Cam.WorldToViewportPoint(V3_CoinsPosition).x * _instance._Canvas.sizeDelta.x, _instance._Cam.WorldToViewportPoint(V3_CoinsPosition).y * _instance._Canvas.sizeDelta.y);
		_instance.StartCoroutine("InstantiateCoins",i_NbCoins);
	}

    public static void STATIC_AddGiftCOINS(Vector2 V2_CoinsPosition, int i_NbCoins)
    {
        SC_Manager.i_Coins += i_NbCoins;
        _instance.StartCoroutine("CoinScaleCoroutine");
        SC_UIManager.STATIC_UpdateCoinsText();
        // Adds half the canvas size to the gift's anchored position, so (0, 0) on an 800 by 600
        // canvas becomes (400, 300).
        _instance.V2_TargetPosition = new Vector2(V2_CoinsPosition.x + (_instance._Canvas.sizeDelta.x * 0.5f), V2_CoinsPosition.y + (_instance._Canvas.sizeDelta.y * 0.5f));
        // Gift bursts always show ten coins, whatever amount was added.
        _instance.StartCoroutine("InstantiateCoins", 10);
    }

    IEnumerator CoinScaleCoroutine()
    {
        float f_StartTime = Time.timeSinceLevelLoad;
        float f_Delay = 0.5f;

        Vector3 V3_Start = new Vector3(1f, 1f, 1f);
        Vector3 V3_End = new Vector3(1.5f, 1.5f, 1.5f);

        while (Time.timeSinceLevelLoad < f_StartTime + f_Delay)
        {
            // The curve shapes the 1 to 1.5 scale over 0.5 seconds, after which the text is set
            // back to 1.
            Text_Coins.localScale = Vector3.Lerp(V3_Start, V3_End, AC_Curve.Evaluate((Time.timeSinceLevelLoad - f_StartTime) / f_Delay));
            yield return null;
        }

        Text_Coins.localScale = V3_Start;
    }

	/// <summary>
	/// Uses the pooled coins that are free; more coins than the pool holds would index past the list.
	/// </summary>
	IEnumerator InstantiateCoins(int i_NbCoins)
	{
		List<RectTransform> Li_Coins = new List<RectTransform>();
		List<bool> Li_SoundPlayed = new List<bool>();

		for (int i = 0; i < i_NbCoins; i++)
		{
			// Takes a coin no other burst is using, or shares one when all are in flight.
			Li_Coins.Add(Li_T_Coins.Find(c => !c.gameObject.activeSelf) ?? Li_T_Coins[i]);
			Li_Coins[i].gameObject.SetActive(true);

			// Half the coin's size is added to the stored target point.
			Li_Coins[i].anchoredPosition = V2_TargetPosition + (Li_Coins[i].sizeDelta / 2);

			Li_SoundPlayed.Add(false);
		}

		// All coins in a burst start from the first coin's position.
		Vector3 V3_StartPosition = Li_Coins[0].position;
		float f_StartTime = Time.timeSinceLevelLoad;
		float f_Delay = 0.4f;
		
		Vector2 V2_StartDelta = new Vector2(10f, 10f);
		Vector2 V2_EndDelta = new Vector2(60f,60f);

		// Coin i leaves 0.1·i seconds late and flies for 0.4 seconds. For 10 coins the loop lasts
		// 0.4 + 0.4·2.5 = 1.4 s, and the last coin (i = 9) starts at 0.9 s and lands at 1.3 s.
		while (Time.timeSinceLevelLoad < f_StartTime + f_Delay + (f_Delay * (i_NbCoins/4f)) )
		{
			for (int i = 0; i < Li_Coins.Count; i++)
			{
				// Lerp clamps its factor, so coins not yet started stay at the start and finished
				// ones stay at the destination.
				Li_Coins[i].position = Vector3.Lerp(V3_StartPosition, RectT_FixedCoinDestination.position, (Time.timeSinceLevelLoad - f_StartTime - (f_Delay * (i/4f))) / f_Delay);
				Li_Coins[i].sizeDelta = Vector2.Lerp(V2_StartDelta, V2_EndDelta, (Time.timeSinceLevelLoad - f_StartTime - (f_Delay * (i/4f))) / f_Delay);

				// The coin sound plays once per coin, on the first frame its progress reaches 1.
				if ((Time.timeSinceLevelLoad - f_StartTime - (f_Delay * (i / 4f))) / f_Delay >= 1f && !Li_SoundPlayed[i])
				{
					SC_SoundManager.PlaySoundEffect("Coin", 0.3f);
					Li_SoundPlayed[i] = true;
				}
			}

			yield return null;
		}

		for (int i = 0; i < Li_Coins.Count; i++)
        {
			// Deactivating returns the coins to the pool. A coin shared with another burst still
			// running is hidden here too.
			Li_Coins[i].gameObject.SetActive(false);
        }
	}
}
