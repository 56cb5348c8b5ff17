using UnityEngine;
using System.Collections;

public class SC_Loader : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(WaitCoroutine());
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	IEnumerator WaitCoroutine ()
	{
		// Waits one frame so the loader scene renders before Level1 loads.
		yield return null;
		
		Application.LoadLevel("Level1");
	}
}
