/*
 * Runs a swiped carousel of ball skins. Start spaces the elements 190 units apart, then
 * deactivates the object. Update turns mouse drags into a damped scroll speed and clamps the
 * strip. ZoomSystem tracks the centred element, tweens sizes through ScaleElementCoroutine and
 * shows Buy or Play from the purchased-balls dictionary. Static getters and AddBall reach the
 * instance stored in Awake.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class SC_BallShop : MonoBehaviour
{
	private static SC_BallShop _instance;

	public RectTransform RectT_Caroussel;
	
	public List<RectTransform> Li_CarousselElements;
	public List<string> Li_NameElements;

	Vector2 V2_LastPos;
	Vector2 V2_NewPos;
	
	public Text Txt_Name;
	public Text Txt_PriceBuy;
	
	int i_CurBall = 0;

	public AnimationCurve ACurve;

	Dictionary<int, float> SizeDictionary;

	public GameObject GA_PlayButton;
	public GameObject GA_BuyButton; 
	
	List<Image> Li_CarousselImage;

	Vector2 V2_CurHorizontalSpeed;

	public List<Sprite> Li_WhiteSprites;

	void Awake ()
	{
		_instance = this;
	}
	
	void OnEnable ()
	{
		// Uses the saved ball ID directly as an index: ID 3 gives x = -570, which centres element
		// 3 (laid at +570), so each ball's ID must equal its carousel position.
		RectT_Caroussel.anchoredPosition = new Vector2 (-190.0f * SC_Manager.i_LastIDBallUsed, 0.0f);
	}
	
	// Use this for initialization
	void Start ()
	{
		Li_CarousselImage = new List<Image> ();
		for (int i = 0; i < Li_CarousselElements.Count; i++)
		{
			// Element i sits at i*190, so a strip offset of -190*i centres element i; every
			// offset, clamp and index step below relies on this spacing.
			Li_CarousselElements [i].anchoredPosition = new Vector2 (i * 190.0f, 0.0f);
			Li_CarousselImage.Add (Li_CarousselElements [i].GetComponent <Image> ());
		}
		
		// Maps element index to target size for the next tween; the coroutine clears it once it
		// finishes.
		SizeDictionary = new Dictionary <int,  float> ();
		
		InitBalls ();
		gameObject.SetActive (false);
	}
	
	void InitBalls ()
	{		
		for (int i = 0; i < Li_CarousselImage.Count; i++)
		{
			if (SC_Manager.Dic_BallID_Purchased.ContainsKey (Li_CarousselImage [i].name)
				&& SC_Manager.Dic_BallID_Purchased [Li_CarousselImage [i].name])
			{
				// Owned balls take the white sprite at the index parsed from the image's name, so
				// every element must be named by its integer ID or int.Parse throws.
				Li_CarousselImage [i].sprite = Li_WhiteSprites[int.Parse (Li_CarousselImage [i].name)];
			}
		}
		
		SC_BallAnimationReskin.ChangeAnimation (SC_Manager.i_LastIDBallUsed.ToString ());
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			// Positions are fractions of screen width, so drag speed is independent of resolution.
			V2_LastPos.x = Input.mousePosition.x / Screen.width;
			V2_LastPos.y = 0; 
		}
		else if (Input.GetMouseButton (0))
		{
			V2_NewPos.x = Input.mousePosition.x / Screen.width;
			
			// Example: moving 1% of screen width in one frame gives a speed of 10 units per frame.
			V2_CurHorizontalSpeed = (V2_NewPos - V2_LastPos) * 1000.0f; 
			
			V2_LastPos.x = Input.mousePosition.x / Screen.width;
			V2_LastPos.y = 0; 
		}
		
		// Applied every frame, pressed or not, so a released swipe keeps coasting.
		RectT_Caroussel.anchoredPosition += V2_CurHorizontalSpeed;
		
		
		// At 0.9 per frame a speed of 10 drops to about 3.5 after ten frames.
		V2_CurHorizontalSpeed.x *= 0.9f;
		
		
		// Keeps x between 0 (first element centred) and -190*(Count-1) (last centred); with 5
		// balls that is -760 to 0.
		if (RectT_Caroussel.anchoredPosition.x > 190.0f * 0)
		{
			RectT_Caroussel.anchoredPosition = new Vector2 (190.0f * 0, 0.0f);
		}
		else if (RectT_Caroussel.anchoredPosition.x <  -190.0f * (Li_CarousselElements.Count - 1))
		{
			RectT_Caroussel.anchoredPosition = new Vector2 (-190.0f * (Li_CarousselElements.Count - 1), 0.0f);
		}
		
		ZoomSystem ();
	}
	
	void ZoomSystem ()
	{
		if (RectT_Caroussel.anchoredPosition.x % 190.0f >= -95.0f || RectT_Caroussel.anchoredPosition.x % 190.0f <= -95.0f)
		{
			// Nearest index is |round(x/190)|: x = -300 gives round(-1.58) = -2, so element 2. The
			// body runs only when that index changes.
			if (i_CurBall != Mathf.Abs (Mathf.RoundToInt (RectT_Caroussel.anchoredPosition.x / 190.0f)))
			{
				// Old centre and neighbours go back to 128 so they shrink in the same tween.
				SizeDictionary [i_CurBall] = 128.0f;
				
				if (i_CurBall != 0)
				{
					SizeDictionary [(i_CurBall - 1)] = 128.0f;
				}
				
				if (i_CurBall != Li_CarousselElements.Count - 1)
				{
					SizeDictionary [(i_CurBall + 1)] = 128.0f;
				}
				
				i_CurBall = Mathf.Abs (Mathf.RoundToInt (RectT_Caroussel.anchoredPosition.x / 190.0f));
				// Later writes override earlier ones for shared keys: moving from 1 to 2 leaves
				// element 1 at 165, not 128.
				SizeDictionary [i_CurBall] = 256.0f;
				
				if (i_CurBall != 0)
				{
					SizeDictionary [(i_CurBall - 1)] = 165.0f;
				}
				
				if (i_CurBall != Li_CarousselElements.Count - 1)
				{
					SizeDictionary [(i_CurBall + 1)] = 165.0f;
				}
				
				// Stopping by name ends the previous tween; entries it had not yet cleared stay in
				// SizeDictionary and are animated again by the new run.
				StopCoroutine ("ScaleElementCoroutine");
				StartCoroutine ("ScaleElementCoroutine", SizeDictionary);
				
				Txt_Name.text = Li_NameElements [i_CurBall];
				
				// Buy shows unless the element's name maps to true in the purchased-balls
				// dictionary.
				if (SC_Manager.Dic_BallID_Purchased.ContainsKey (Li_CarousselElements [i_CurBall].name) && SC_Manager.Dic_BallID_Purchased [Li_CarousselElements [i_CurBall].name])
				{
					GA_BuyButton.SetActive (false);
					GA_PlayButton.SetActive (true);
				}
				else
				{
					GA_BuyButton.SetActive (true);
					GA_PlayButton.SetActive (false);
				}
			}
		}
	}
	
	/// <summary>
	/// Snapshots each entry's current sizeDelta and its square target, then eases over 0.25 s with
	/// ACurve on normalised time.
	/// </summary>
	IEnumerator ScaleElementCoroutine ()
	{
		float f_StartTime = Time.timeSinceLevelLoad;
		float f_Delay = 0.25f;
		
		List <Vector2>  Li_V2StartDelta = new List<Vector2> ();
		List <Vector2>  Li_V2EndDelta = new List<Vector2> ();
		List <RectTransform> Li_Rects = new List<RectTransform> ();
		
		foreach (KeyValuePair<int, float> kvp in SizeDictionary)
		{
			Li_V2StartDelta.Add (Li_CarousselElements [kvp.Key].sizeDelta);
			Li_V2EndDelta.Add (new Vector2 (kvp.Value, kvp.Value));
			Li_Rects.Add (Li_CarousselElements [kvp.Key]);
		}
		
		
		// timeSinceLevelLoad follows Time.timeScale, so a time scale of 0 holds the tween in
		// place.
		while (f_StartTime + f_Delay > Time.timeSinceLevelLoad)
		{
			for (int i = 0; i < Li_Rects.Count; i++)
			{
				Li_Rects [i] . sizeDelta = Vector2.Lerp (Li_V2StartDelta [i], Li_V2EndDelta [i], ACurve.Evaluate ((Time.timeSinceLevelLoad - f_StartTime) / f_Delay));
			}
			
			yield return null;
		}
		
		// The last eased frame may stop short of t = 1, so the sizes are snapped to the exact
		// targets.
		for (int i = 0; i < Li_Rects.Count; i++)
		{
			Li_Rects [i] . sizeDelta = Li_V2EndDelta [i];
		}
		
		
		SizeDictionary.Clear ();
	}

	public void ChooseBall ()
	{
		SC_UIManager.ShowBallStore (false);
		
		// The element's name is the ball ID; it goes to the reskin and, parsed, becomes the saved
		// last-used ID.
		SC_BallAnimationReskin.ChangeAnimation (Li_CarousselElements [i_CurBall].name);
		SC_Manager.i_LastIDBallUsed = int.Parse (Li_CarousselElements [i_CurBall].name);
		
		SC_ManagerSaveSystem.Save ();
	}
	
	public void BuyBall ()
	{
		// Ownership changes only through the store callback, which calls AddBall.
		SC_PurchaseManager.TryPurchaseBall (Li_CarousselElements [i_CurBall].name);
	}

	public static int GetBallCount ()
	{
		return _instance.Li_CarousselElements.Count;
	}

	public static string GetBallID (int _i)
	{
		return _instance.Li_CarousselElements [_i].name;
	}

	public static Sprite GetBallSprite (int _i)
	{
		// Indexes Li_WhiteSprites by the parsed name of element _i, not by _i itself.
		return _instance.Li_WhiteSprites [int.Parse (_instance.Li_CarousselImage [_i].name)];

	}

	public static string GetBallName (int _i)
	{
		return _instance.Li_NameElements [_i];
	}

	public static void AddBall (string s_ID)
	{
		// Marks the ball owned, then refreshes every owned image and the Buy/Play pair for the
		// centred element, so the shop updates without another swipe.
		SC_Manager.Dic_BallID_Purchased [s_ID] = true;
		
		for (int i = 0; i < _instance.Li_CarousselImage.Count; i++)
		{
			if (SC_Manager.Dic_BallID_Purchased.ContainsKey (_instance.Li_CarousselImage [i].name)
				&& SC_Manager.Dic_BallID_Purchased [_instance.Li_CarousselImage [i].name])
			{
				_instance.Li_CarousselImage [i].sprite = _instance.Li_WhiteSprites[int.Parse (_instance.Li_CarousselImage [i].name)];
			}
		}
		
		if (SC_Manager.Dic_BallID_Purchased.ContainsKey (_instance.Li_CarousselElements [_instance.i_CurBall].name)
			&& SC_Manager.Dic_BallID_Purchased [_instance.Li_CarousselElements [_instance.i_CurBall].name])
		{
			_instance.GA_BuyButton.SetActive (false);
			_instance.GA_PlayButton.SetActive (true);
		}
		else
		{
			_instance.GA_BuyButton.SetActive (true);
			_instance.GA_PlayButton.SetActive (false);
		}
	}

}
