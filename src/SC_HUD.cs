/*
 * Keeps a pool of ten life-bar sprites that enemies borrow. SetLifeBar moves the first free bar
 * onto an enemy and into the used list, ChangeLifeBarSprite picks its sprite from the remaining
 * hits, and RemoveLifeBar hides the bar and returns it to the free list. Start fills the pool, so
 * calls must come after it; Start also hides GA_Texts.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_HUD : MonoBehaviour {
	//life bar
	static SC_HUD _instance;
	public List<Sprite> Li_SprLifeBars;
	public GameObject GA_BarPrefab;
	public GameObject GA_Texts;
	
	//UI
	List<Transform> Li_T_LifeBarGlobal;
	List<Transform> Li_T_LifeBarUsed;
	List<Transform> Li_T_LifeBarAvailable;
	
	bool b_BarsAvailables;
	
	void Awake () {
		_instance = this;
	}
	void Start () {
		//Init Lists
		Li_T_LifeBarGlobal = new List<Transform>();
		Li_T_LifeBarAvailable = new List<Transform>();
		Li_T_LifeBarUsed = new List<Transform>();
		
		//Setup the barre of life available - 10 is max
		for (int i =0; i<10;i++)
		{
			GameObject Ga_Temp = (GameObject)Instantiate(GA_BarPrefab,Vector3.zero,Quaternion.identity);
			Li_T_LifeBarGlobal.Add(Ga_Temp.transform);
			Li_T_LifeBarAvailable.Add(Ga_Temp.transform);
			Ga_Temp.SetActive(false);
		}
		
		b_BarsAvailables = true;
		
		STATIC_ShowTextesInterface(false);
	}
	
	#region Bars
	
	public static Transform SetLifeBar(Transform T_Ennemi)
	{		
		if(_instance.Li_T_LifeBarAvailable.Count > 0 && _instance.b_BarsAvailables)
		{
			_instance.Li_T_LifeBarAvailable[0].gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[5];
			
			// Parenting the bar to the enemy makes it follow that enemy; it is placed two units
			// above the enemy's position and starts on sprite 5.
			_instance.Li_T_LifeBarAvailable[0].parent = T_Ennemi;
			_instance.Li_T_LifeBarAvailable[0].position = T_Ennemi.position+Vector3.up*2;
			
			_instance.Li_T_LifeBarUsed.Add(_instance.Li_T_LifeBarAvailable[0]);
			_instance.Li_T_LifeBarAvailable[0].gameObject.SetActive(true);
			_instance.Li_T_LifeBarAvailable.RemoveAt(0);
					
			// The bar just added is the last one in the used list, so this returns that same bar.
			// With no free bar, the caller gets null.
			return _instance.Li_T_LifeBarUsed[_instance.Li_T_LifeBarUsed.Count-1];
		}else{			
			return null;
		}
	}	
	
	public static Transform RemoveLifeBar(Transform T_Bar)
	{
		if(T_Bar != null)
		{
			T_Bar.gameObject.SetActive(false);			
			_instance.Li_T_LifeBarUsed.Remove(T_Bar);
			_instance.Li_T_LifeBarAvailable.Add(T_Bar);
			// Both branches return null, so a caller can write bar = RemoveLifeBar(bar) to clear
			// its reference.
			return null;
		}else{
			return null;
		}
	}
	
	/// <summary>
	/// Maps a bar's remaining hits to a sprite for enemies that start with 2, 3 or 4 hits. For
	/// example, start 4 with current 2 picks sprite 2, and current 0 or less clears the sprite. Any
	/// other start value, or a current value equal to the start, leaves the sprite unchanged.
	/// </summary>
	public static void ChangeLifeBarSprite(Transform _bar, int _CurLife,int _StartLife = 2)
	{
		//2 coups, phase 1
		if(_StartLife == 2)
		{
			if(_CurLife == 1)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[2];
			}else if(_CurLife <= 0)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = null;
			}
		}
		//3 coups, phase 2
		else if(_StartLife == 3)
		{
			if(_CurLife == 2)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[3];
			}else if(_CurLife == 1)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[1];
			}else if(_CurLife <= 0)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = null;
			}
		}
		//4 coups, phase 3
		else if(_StartLife == 4)
		{
			if(_CurLife == 3)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[4];
			}else if(_CurLife == 2)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[2];
			}else if(_CurLife == 1)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = _instance.Li_SprLifeBars[0];
			}else if(_CurLife <= 0)
			{
				_bar.gameObject.GetComponent<SpriteRenderer>().sprite = null;
			}
		}
		
	}
	#endregion
	#region Texts	
	public static void STATIC_ShowTextesInterface(bool b_)
	{
		_instance.GA_Texts.SetActive(b_);
	}
	#endregion
	// Update is called once per frame
	void Update () {
	}
}
