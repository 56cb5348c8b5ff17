/*
 * Pins the object to a fixed viewport point of a camera (0 to 1 on each axis), forcing z to 0 and
 * optionally keeping its own y. The placement runs in Awake, again in Start, and once more one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class SC_ElementPosition : MonoBehaviour {
	
	public Camera _Cam;
	public Vector2 V2_Position;
	public bool b_OnlyX;
	// Use this for initialization
	
	void Awake () {
		Vector3 V3_Pos = _Cam.ViewportToWorldPoint(V2_Position);
		V3_Pos.z = 0;
		if(b_OnlyX)
		{
			V3_Pos.y = transform.position.y;
		}
		transform.position = V3_Pos;
	}
	
	void Start () {
		Vector3 V3_Pos = _Cam.ViewportToWorldPoint(V2_Position);
		V3_Pos.z = 0;
		if(b_OnlyX)
		{
			V3_Pos.y = transform.position.y;
		}
		transform.position = V3_Pos;
		
		StartCoroutine("UpdatePosition");
	}
	
	//For screen rotation
	IEnumerator UpdatePosition()
	{
		yield return new WaitForSeconds(1);
		Vector3 V3_Pos = _Cam.ViewportToWorldPoint(V2_Position);
		V3_Pos.z = 0;
		if(b_OnlyX)
		{
			V3_Pos.y = transform.position.y;
		}
		transform.position = V3_Pos;
	}
}
