using UnityEngine;

/// <summary>
/// Sets this renderer's sorting layer and order once in Awake, before any Start runs.
/// </summary>
public class SC_LayerOrder : MonoBehaviour {

	public string s_SortingLayerName;
	public int i_SortingOrder;
	
	// Use this for initialization
	void Awake () {
		GetComponent<Renderer>().sortingLayerName = s_SortingLayerName;
		GetComponent<Renderer>().sortingOrder = i_SortingOrder;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
