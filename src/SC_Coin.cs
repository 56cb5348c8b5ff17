/*
 * Moves a coin left at f_Speed while the game runs and the player is alive. Touching it adds coins
 * and sends it back to its start, where it waits 6 to 10 seconds.
 */
using UnityEngine;

public class SC_Coin : MonoBehaviour {

    Transform T_Coin;
    public Vector3 V3_StartPos;
    public float f_Speed = 3.5f;
    bool b_CoinEbabled = false;
    float f_Timer = 0f;

    void Awake()
    {
        T_Coin = transform;
    }

	void Start () {
	}
	
	void Update ()
    {
        if(b_CoinEbabled && SC_Manager.b_GameStarted && !SC_CharacterController.b_PlayerIsDead)
        {
            T_Coin.Translate(Vector3.left * Time.deltaTime * f_Speed);
        }
        else if(!b_CoinEbabled && Time.timeSinceLevelLoad > f_Timer && !SC_CharacterController.b_PlayerIsDead)
        {
            // f_Timer is 0 at load, so the first coin enables on the first frame the player is
            // alive.
            b_CoinEbabled = true;
        }
	}

    void OnTriggerEnter2D()
    {
        // Integer Random.Range excludes its maximum, so the gain is 2 to 5 coins.
        SC_Manager.i_Coins += Random.Range(2, 6);
        SC_UIManager.STATIC_UpdateCoinsText();
        ResetCoin();
    }

    void ResetCoin()
    {
        b_CoinEbabled = false;
        T_Coin.position = V3_StartPos;
        f_Timer = Time.timeSinceLevelLoad + Random.Range(6f, 10f);
    }
}
