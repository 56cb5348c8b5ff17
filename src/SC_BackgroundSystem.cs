/*
 * Scrolls a layered background sideways from a small pool of sprite objects per layer. Start fills
 * each pool, and LoadBackgroundSprites picks one of three background sets, different from the
 * last, and loads its sprites. Each frame Update moves every layer at its own configured speed. On
 * a per-layer random timer it recycles objects that passed the left bound and spawns one more at
 * the start position. Other scripts reach the instance set in Awake through the static methods, to
 * reload a background or pause scrolling.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_BackgroundSystem : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static methods use it, so they need a scene with this component already
	/// awake.
	/// </summary>
	static SC_BackgroundSystem _instance;

	public SpriteRenderer SprR_Sky;
	public SpriteRenderer SprR_Sun;
	public SpriteRenderer SprR_Ground;
	public SpriteRenderer SprR_Ground2;
		
	public List<Layers> Li_Layers;

	public List<BackgroundConfig> Li_BackgroundsConfigs;

	bool b_ScrollEnable = true;

	int i_CurrentBackground;

	void Awake()
	{
		_instance = this;	
	}

	void Start()
	{
		//Creating prefabs and i put them on the available list
		for(int i = 0; i < Li_Layers.Count; i++)
		{
			// Ten objects per layer; the pool never grows, so a layer shows at most ten at once.
			for(int o = 0; o < 10; o++)
			{
				GameObject Go = (GameObject)GameObject.Instantiate(Li_Layers[i].ObjectPrefab, Vector3.zero, Quaternion.identity);
				Go.SetActive(false);
				Go.transform.parent = Li_Layers[i].T_Layer;

				Li_Layers[i].Li_T_TotalTransforms.Add(Go.transform);
				Li_Layers[i].Li_T_AvailableTransforms.Add(Go.transform);
			}
		}

		// The default of 3 is outside what Random.Range(0, 3) returns (0, 1 or 2), so the first
		// load may pick any of the three.
		LoadBackgroundSprites();
	}

	public static void STATICLoadBackground()
	{
		_instance.LoadBackgroundSprites(_instance.i_CurrentBackground);
	}

	void LoadBackgroundSprites(int _LastBackground = 3)
	{
		ClearPrefabs();

		// Rerolls until the pick differs from the previous one; with a previous value of 1, only 0
		// or 2 can come out.
		while(true)
		{
			i_CurrentBackground = Random.Range(0, 3);
			if(i_CurrentBackground != _LastBackground) break;
		}

		// Indices 0 to 3 are fixed, so Li_Layers needs at least four entries, matching the folders
		// Layer1 to Layer4.
		Li_Layers[0].Li_Sprites = Resources.LoadAll<Sprite>("Backgrounds/" + i_CurrentBackground + "/Layer1");
		Li_Layers[1].Li_Sprites = Resources.LoadAll<Sprite>("Backgrounds/" + i_CurrentBackground + "/Layer2");
		Li_Layers[2].Li_Sprites = Resources.LoadAll<Sprite>("Backgrounds/" + i_CurrentBackground + "/Layer3");
		Li_Layers[3].Li_Sprites = Resources.LoadAll<Sprite>("Backgrounds/" + i_CurrentBackground + "/Layer4");

		SprR_Sky.sprite = Resources.Load<Sprite>("Backgrounds/" + i_CurrentBackground + "/Sky");
		SprR_Sun.sprite = Resources.Load<Sprite>("Backgrounds/" + i_CurrentBackground + "/Sun");
		SprR_Ground.sprite = Resources.Load<Sprite>("Backgrounds/" + i_CurrentBackground + "/Ground");
		SprR_Ground2.sprite = Resources.Load<Sprite>("Backgrounds/" + i_CurrentBackground + "/Ground");

		// The previous background's sprites were dropped from every pooled renderer in
		// ClearPrefabs, which lets this call release them.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Rebuilds the available list from the total list, so every pooled object ends up hidden,
	/// spriteless and listed exactly once, whatever state it was in.
	/// </summary>
	void ClearPrefabs()
	{
		for(int i = 0; i < Li_Layers.Count; i++)
		{
			Li_Layers[i].Li_T_AvailableTransforms.Clear();
			Li_Layers[i].Li_T_UsedTransforms.Clear();

			for(int o = 0; o < Li_Layers[i].Li_T_TotalTransforms.Count; o++)
			{
				Li_Layers[i].Li_T_TotalTransforms[o].GetComponent<SpriteRenderer>().sprite = null;
				Li_Layers[i].Li_T_TotalTransforms[o].gameObject.SetActive(false);

				Li_Layers[i].Li_T_AvailableTransforms.Add(Li_Layers[i].Li_T_TotalTransforms[o]);
			}
		}
	}

	void InitTimers()
	{
	}

	public static void StaticStartScrolling(bool _b)
	{
		_instance.b_ScrollEnable = _b;
	}

	void Update()
	{
		if(b_ScrollEnable)
		{
			for(int i = 0; i < Li_Layers.Count; i++)
			{
				// Layer i takes entry i of the current background's config, so both lists must
				// follow the same order; a speed of 2 moves the layer 2 units left per second.
				Li_Layers[i].T_Layer.Translate(Vector3.left * Time.deltaTime * Li_BackgroundsConfigs[i_CurrentBackground].Li_Layers[i].f_LayerSpeed);

				// f_Timer starts at 0, so each layer spawns on the first frame after loading.
				if(Time.timeSinceLevelLoad >= Li_Layers[i].f_Timer)
				{
					for(int o = 0; o < Li_Layers[i].Li_T_UsedTransforms.Count; o++)
					{
						// The despawn bound mirrors the start x: with a start x of 12, an object
						// is recycled once its world x reaches -12.
						if(Li_Layers[i].Li_T_UsedTransforms[o].position.x <= -Li_BackgroundsConfigs[i_CurrentBackground].Li_Layers[i].V2_StartPosition.x)
						{
							Li_Layers[i].Li_T_AvailableTransforms.Add(Li_Layers[i].Li_T_UsedTransforms[o]);
							Li_Layers[i].Li_T_UsedTransforms[o].gameObject.SetActive(false);
							// Stepping o back keeps the element that slides into the removed slot
							// from being skipped.
							Li_Layers[i].Li_T_UsedTransforms.RemoveAt(o--);
						}
					}

					// The next spawn comes a random Delay.x to Delay.y seconds from now, e.g. 1 to
					// 3 seconds.
					Li_Layers[i].f_Timer = Time.timeSinceLevelLoad + Random.Range(Li_BackgroundsConfigs[i_CurrentBackground].Li_Layers[i].V2_Delay.x, Li_BackgroundsConfigs[i_CurrentBackground].Li_Layers[i].V2_Delay.y);

					// Spawns the first available object at the config start position with a random
					// sprite from this layer; with the pool all in use the layer waits for the next
					// timer.
					if(Li_Layers[i].Li_T_AvailableTransforms.Count == 0) continue;
					Li_Layers[i].Li_T_AvailableTransforms[0].position = Li_BackgroundsConfigs[i_CurrentBackground].Li_Layers[i].V2_StartPosition;
					Li_Layers[i].Li_T_AvailableTransforms[0].gameObject.SetActive(true);
					Li_Layers[i].Li_T_AvailableTransforms[0].GetComponent<SpriteRenderer>().sprite = Li_Layers[i].Li_Sprites[Random.Range(0, Li_Layers[i].Li_Sprites.Length)];

					// Moves the spawned object from the available list to the used list, so it is
					// counted in only one of them.
					Li_Layers[i].Li_T_UsedTransforms.Add(Li_Layers[i].Li_T_AvailableTransforms[0]);
					Li_Layers[i].Li_T_AvailableTransforms.RemoveAt(0);
				}
			}
		}
	}
}

[System.Serializable]
public class Layers
{
	/// <summary>
	/// Parent of the pooled objects; Update translates this transform, so every object in the layer
	/// moves with it.
	/// </summary>
	public Transform T_Layer;
	public GameObject ObjectPrefab;

	[HideInInspector] public Sprite[] Li_Sprites;
	[HideInInspector] public float f_Timer;

	//my 3 big lists - I can move a transform from Total to Used or Available
	[HideInInspector] public List<Transform> Li_T_TotalTransforms;
	[HideInInspector] public List<Transform> Li_T_AvailableTransforms;
	[HideInInspector] public List<Transform> Li_T_UsedTransforms;
}

[System.Serializable]
public class BackgroundConfig
{
	public List<LayersConfig> Li_Layers;

}

/// <summary>
/// Per-layer settings of one background: V2_Delay holds the shortest and longest spawn gap, and
/// V2_StartPosition is the spawn point whose negated x is the despawn bound.
/// </summary>
[System.Serializable]
public class LayersConfig
{
	public float f_LayerSpeed;
	public Vector2 V2_Delay;
	public Vector2 V2_StartPosition;

}
