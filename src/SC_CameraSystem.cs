/*
 * Keeps the last-awoken camera in a static field so StartShake can be called from anywhere. Update
 * jitters the local position while the shake time counts down, then pins it back to zero. Awake
 * also sets orthographic size 6 on screens narrower than 1.4 width per height.
 */
using UnityEngine;

public class SC_CameraSystem : MonoBehaviour {
    static SC_CameraSystem _instance;

    private float f_Shake = 0f;
    private float f_ShakeAmount = 0.3f;
    private float f_DecreaseFactor = 1.0f;

    void Awake()
    {
        _instance = this;
        Debug.Log(((float)Screen.width / (float)Screen.height));
        if (((float)Screen.width / (float)Screen.height) < 1.4f)
        {
            GetComponent<Camera>().orthographicSize = 6f;
        }
    }

    public static void StartShake(float f_Duration = 0.1f)
    {
        _instance.f_Shake = f_Duration;
    }

    void Update()
    {
        if (f_Shake > 0)
        {
            transform.localPosition = Random.insideUnitSphere * f_ShakeAmount;
            // Unscaled time keeps the countdown running even if Time.timeScale is lowered, so a
            // 0.1 duration lasts about 0.1 real seconds.
            f_Shake -= Time.unscaledDeltaTime * f_DecreaseFactor;
        }
        else
        {
            f_Shake = 0f;
            transform.localPosition = Vector3.zero;
        }
    }
}
