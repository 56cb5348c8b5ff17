/*
 * Each frame after animation, replaces the renderer's sprite with the sprite of the same name from
 * the loaded character sheet, falling back to the sheet whose path adds "D". ChangeAnimation
 * reloads both arrays for another ID on the instance stored in Awake.
 */
using UnityEngine;

public class SC_CharacterAnimationReskin : MonoBehaviour
{
	static SC_CharacterAnimationReskin _instance;
	
	public string spriteSheetName;
	
	Sprite[] subSprites;
	Sprite[] subSpriteDeath;
	
	private SpriteRenderer SprRenderer;
	
	// Use this for initialization
	void Awake ()
	{
		_instance = this;
	}
	
	void Start ()
	{
		subSprites = Resources.LoadAll<Sprite> ("Characters/" + spriteSheetName);
		subSpriteDeath = Resources.LoadAll<Sprite> ("Characters/" + spriteSheetName + "D");
		SprRenderer = GetComponent<SpriteRenderer> ();
	}
	
	void LateUpdate ()
	{
		string spriteName = SprRenderer.sprite.name;

		// Names must match exactly, so each sheet has to reuse the animation's frame names; a
		// frame found in neither array stays unchanged.
		Sprite changeSprite = System.Array.Find (subSprites, item => item.name == spriteName);

		if (!changeSprite)
		{
			changeSprite = System.Array.Find (subSpriteDeath, item => item.name == spriteName);
		}

		if (changeSprite)
		{
			SprRenderer.sprite = changeSprite;
		}
		
	}
	
	
	public static void ChangeAnimation (string _ID)
	{
		_instance.subSprites = Resources.LoadAll<Sprite> ("Characters/" + _ID);
		_instance.subSpriteDeath = Resources.LoadAll<Sprite> ("Characters/" + _ID + "D");
		
		Resources.UnloadUnusedAssets ();
	}	
	
}
