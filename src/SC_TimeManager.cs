/*
 * FreezeFrame sets the time scale to 0. Update counts real time and sets it back to 1 once the
 * duration passes; the default 0.1 s lasts about six frames at 60 fps.
 */
using UnityEngine;

public class SC_TimeManager : MonoBehaviour 
{
	static SC_TimeManager _instance;

	private float f_TimeCounter;
	private float f_duration;

	private bool b_TimeFreezed;

	// Use this for initialization
	void Awake () 
	{
		_instance = this;

	}

	public static void FreezeFrame(float _duration = 0.1f) 
	{
		Time.timeScale = 0.0f;


		_instance.f_duration = _duration;

		_instance.b_TimeFreezed = true;
		_instance.f_TimeCounter = 0.0f;
	}

	// Update is called once per frame
	void Update () 
	{
		if (b_TimeFreezed) 
		{
			// Unscaled delta is needed because scaled delta is zero while frozen.
			f_TimeCounter += Time.unscaledDeltaTime;

			if(f_TimeCounter > f_duration)
			{
				Time.timeScale = 1.0f;
				b_TimeFreezed = false;
			}
		}
	}
}
