/*
 * Moves the one ball sideways and spins it while the game runs. Direction lives in the sign of
 * f_BallSpeed: Update multiplies it by Vector3.left, so a positive speed moves left and a negative
 * one moves right. A player push makes the speed negative and an enemy push makes it positive,
 * each scaled by a multiplier. A double-speed push doubles the motion, holds the rotation still
 * and shows the fire effect.
 */
using UnityEngine;

public class SC_Ball : MonoBehaviour
{
	static SC_Ball _instance;

	public Animator AnimBall;
	public GameObject GA_FireBall;

	/// <summary>
	/// Starts at -5, so a new ball travels right.
	/// </summary>
	float f_BallSpeed = -5f;
	Transform T_Ball;

	float f_BallRotSpeed = 200f;

	bool b_DoubleSpeed;


	void Awake()
	{
		_instance = this;
		T_Ball = transform;
		T_Ball.GetComponent<Renderer>().enabled = false;
	}

	void Start ()
	{

	}

	public static void STATIC_ShowBall()
	{
		_instance.GetComponent<Renderer>().enabled = true;
	}

	public static void PlayerPushBall(float f_Multiplier, bool b_IsDoubleSpeed)
	{
		_instance.T_Ball.rotation = Quaternion.identity;
		_instance.f_BallRotSpeed = Random.Range(-300f, 300f);
		// Caps the size before scaling: a speed of -30.6 becomes 30, then 30 * -1.02 gives -30.6
		// again, while a speed of 5 becomes -5.1.
		if(Mathf.Abs(_instance.f_BallSpeed) > 30f) _instance.f_BallSpeed = 30f;
        _instance.f_BallSpeed = Mathf.Abs(_instance.f_BallSpeed) * -f_Multiplier;

		_instance.b_DoubleSpeed = b_IsDoubleSpeed;

        if (b_IsDoubleSpeed)
        {
            _instance.AnimBall.Play("SuperPunch", -1, 0);
            _instance.GA_FireBall.SetActive(true);
        }
        else
        {
            _instance.AnimBall.Play("Punch", -1, 0);
            _instance.GA_FireBall.SetActive(false);
        }
	}

	public static void EnnemyPushBall(float f_Multiplier, bool b_IsDoubleSpeed)
	{
		_instance.T_Ball.rotation = Quaternion.identity;
		_instance.f_BallRotSpeed = Random.Range(-300f, 300f);
		if(Mathf.Abs(_instance.f_BallSpeed) > 30f) _instance.f_BallSpeed = 30f;
        _instance.f_BallSpeed = Mathf.Abs(_instance.f_BallSpeed) * f_Multiplier ;

		_instance.b_DoubleSpeed = b_IsDoubleSpeed;



        if(b_IsDoubleSpeed)
        {
            _instance.AnimBall.Play("SuperPunch", -1, 0);
            _instance.GA_FireBall.SetActive(true);
        }
        else
        {
            _instance.AnimBall.Play("Punch", -1, 0);
            _instance.GA_FireBall.SetActive(false);
        }
	}

    public static bool ReadDoubleSpeed()
    {
        return _instance.b_DoubleSpeed;
    }

	public static void StopBall()
	{
		_instance.f_BallSpeed = 0;
	}

	public static void StartBall()
	{
		// Puts the ball back at a fixed spawn point, again moving right at speed 5.
		_instance.transform.position = new Vector3(-3.19f, -4.4f, 0);
		_instance.f_BallSpeed = -5f;
	}

	void Update ()
	{
		if(SC_Manager.b_GameStarted)
		{
			// While double speed is on, the rotation stays reset and the ball moves twice as far
			// each frame.
			if(b_DoubleSpeed)
			{
				T_Ball.rotation = Quaternion.identity;
				T_Ball.position += Vector3.left * f_BallSpeed * 2f * Time.deltaTime;
			}
			else
			{
				T_Ball.position += Vector3.left * f_BallSpeed * Time.deltaTime;
				T_Ball.Rotate(Vector3.forward * Time.deltaTime * f_BallRotSpeed);
			}
		}
	}
}
