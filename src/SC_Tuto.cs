/*
 * Shows a tap hint. While it is enabled, the tap sprite blinks every half second and the thumb
 * tilts 30 degrees while the tap is hidden; after five seconds the hint turns itself off.
 */
using UnityEngine;

public class SC_Tuto : MonoBehaviour {
	//Singleton
	static SC_Tuto _instance;
	
	//Update
	Transform T_Tuto;
	float f_Timer;
	float f_LongTimer;
	
	//Getters
	public Transform T_Thumb;
	public SpriteRenderer SprRendTap;
	public SpriteRenderer SprThumb;
	
	void Awake () {
		_instance = this;
	}
	
	void Start () {
	}
	
	bool b_TapEnabled;
	void Update () {
		//Tap
		if(b_TapEnabled)
		{
			f_Timer += Time.deltaTime;
			f_LongTimer += Time.deltaTime;
			if(f_Timer > 0.5f)
			{
				f_Timer = 0;
				SprRendTap.enabled = !SprRendTap.enabled;
				if(!SprRendTap.enabled)
				{
					T_Thumb.localEulerAngles = new Vector3(0,0,30);
				}else{
					T_Thumb.localEulerAngles = Vector3.zero;
				}
			}
			//HideTheTuto
			if(f_LongTimer > 5)
			{
				f_LongTimer = 0;
				ShowTuto(false);
			}
		}
	}
	

	public static void ShowTuto(bool b_)
	{
		_instance.b_TapEnabled = b_;
		// Only the long timer is reset, so the first blink may come sooner than half a second.
		_instance.f_LongTimer = 0;
		_instance.SprRendTap.enabled = b_;
		_instance.SprThumb.enabled = b_;
	}
}
