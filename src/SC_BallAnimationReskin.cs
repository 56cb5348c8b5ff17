/*
 * Each frame after animation, swaps the renderer's sprite for the frame of the same name in
 * "Balls/Balls" with its first character replaced by the ball ID that ChangeAnimation stores on
 * the instance kept in Awake.
 */
using UnityEngine;

public class SC_BallAnimationReskin : MonoBehaviour {

	static SC_BallAnimationReskin _instance;


	Sprite[] subSprites;
	private SpriteRenderer SprRenderer;

	private string s_ID;
	
	// Use this for initialization
	void Awake () 
	{

		_instance = this;
	}
	
	void Start () 
	{

		subSprites = Resources.LoadAll<Sprite>("Balls/Balls");
		SprRenderer = GetComponent<SpriteRenderer>();
	}


	void LateUpdate () 
	{

		// Example: ID "3" and a current frame named "0Roll" look up "3Roll"; a name with no match
		// leaves the frame as it is.
		string spriteName = s_ID + SprRenderer.sprite.name.Remove(0,1);


		Sprite changeSprite = System.Array.Find(subSprites, item => item.name == spriteName);
		if (changeSprite) 
		{
			SprRenderer.sprite = changeSprite;
		}

	}


	public static void ChangeAnimation(string _ID) 
	{

		_instance.s_ID = _ID;

		Resources.UnloadUnusedAssets();
	}	

}
