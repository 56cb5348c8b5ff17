/*
 * Turns mouse input into button presses. Each frame it raycasts from the pointer through the
 * listed cameras and routes press, release and slide-off to the SC_Button registered for the hit
 * transform. Only one press is tracked at a time, under key 0 of T_PushedButtons.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_ManagerButton : MonoBehaviour {

	public Camera[] List_Camera;
	static Dictionary<Transform,SC_Button> List_Buttons = new Dictionary<Transform,SC_Button>();
	public LayerMask _LM;
	
	//Dragging
	static Dictionary<int,Transform> T_PushedButtons = new Dictionary<int,Transform>();
	
	//Public var
	public static bool b_canPushButton = true;
	
	//Debugging config
	public bool b_EnablePhysics2D;
	public bool b_EnablePhysics3D;
	
	// Use this for initialization
	void Awake () {
		// Static dictionaries outlive scene loads, so they are emptied here before this scene's
		// buttons register in their Start.
		List_Buttons.Clear();
		T_PushedButtons.Clear();
	}
	
	public static void RegisterButton(Transform T_Button, SC_Button sc_Button)
	{
		// Dictionary.Add throws if the same transform registers twice.
		List_Buttons.Add(T_Button,sc_Button);
	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(0) && b_canPushButton)
		{	
			Transform T_Temp = Pick(Input.mousePosition);
			if(T_Temp != null && List_Buttons.ContainsKey(T_Temp))
			{
				List_Buttons[T_Temp].Push();
				T_PushedButtons.Add(0,T_Temp);
			}	
		}else{
			if(T_PushedButtons.Count != 0)
			{	
				if(Input.GetMouseButtonUp(0))
				{
					List_Buttons[T_PushedButtons[0]].UnPush();
					T_PushedButtons.Remove(0);
				}else{
					//Cancel
					if(List_Buttons[T_PushedButtons[0]].b_CancelIfOutside && Pick(Input.mousePosition) != T_PushedButtons[0])
					{
						List_Buttons[T_PushedButtons[0]].Cancel();
						T_PushedButtons.Remove(0);
					}
				}
			}
		}
	}
		
	Transform Pick(Vector3 V3_Position)
	{	
		if(b_EnablePhysics2D)
		{
			//2D
			for(int i = 0  ; i < List_Camera.Length ; i++)
			{				
				// 2D casts are tried before 3D, and cameras in array order; the first hit within
				// 20 units on a layer in _LM wins.
				RaycastHit2D _ObjectHit = Physics2D.Raycast(List_Camera[i].ScreenToWorldPoint(V3_Position), List_Camera[i].transform.forward,20.0f,_LM);
				if(_ObjectHit.transform != null)
				{
					return _ObjectHit.transform;
				}
			}
		}
		if(b_EnablePhysics3D)
		{
			for(int i = 0  ; i < List_Camera.Length ; i++)
			{
				//3D
				Ray ray_ = List_Camera[i].ScreenPointToRay(V3_Position);
				RaycastHit _ObjectHit;
				if (Physics.Raycast(ray_ ,out _ObjectHit ,20.0f, _LM)) {
					return _ObjectHit.transform;
				}
			}
		}
		return null;
	}
}
