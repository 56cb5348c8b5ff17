/*
 * Spawns enemies from a fixed pool. Every prefab is instantiated up front, and entries move from
 * an available list to a used list when spawned, then back once they pass the left edge. The next
 * enemy is chosen one spawn ahead, limited to the types the current score allows, and the gap
 * between spawns shrinks as the score grows. The static flags tell enemies whether to scroll.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A prefab and how many copies of it the pool holds; its position in the list becomes the type
/// number.
/// </summary>
[System.Serializable]
public class EnmiesClass
{
    public GameObject GA_Prefab;
    public float f_Count;
}

public class EnnemyType
{
    /// <summary>
    /// Index of the Li_EnnemiesClass entry that made this enemy.
    /// </summary>
    public int i_Type;
    public Transform T_Ennemi;
}

public class SC_EnnemyGenerator : MonoBehaviour {

    /// <summary>
    /// Time since level load at which the next spawn may happen.
    /// </summary>
    float f_Couter = 0f;
    List<EnnemyType> Li_EnnemiesGlobal;
    List<EnnemyType> Li_EnnemisUsed;
    List<EnnemyType> Li_EnnemiesAvailable;

    public List<EnmiesClass> Li_EnnemiesClass;

    public Vector2 V2_StartPosition;
    public Transform T_Ennemis;

    public static bool b_ScrollEnable = true;
    public static bool b_BackgroundIsMoving = true;

    /// <summary>
    /// Index into the available list of the next enemy to spawn, chosen ahead of time; -1 while no
    /// available enemy has an allowed type.
    /// </summary>
    int i_RandomPlusOne = 0;

    static SC_EnnemyGenerator _instance;

    void Awake()
    {
        _instance = this;
    }

	void Start ()
    {
        // The pool must exist before the first pick reads the available list.
        GenerateEnnemies();
        GetRandomEnnemi();
	}

    public static void StaticStartEnnemysRun(bool _b)
    {
        b_ScrollEnable = _b;
    }

    public static void StaticBackgroundIsMoving(bool _b)
    {
        b_BackgroundIsMoving = _b;
    }
	
	void Update ()
    {
        if (!SC_CharacterController.b_PlayerIsDead && SC_Manager.b_GameStarted)
        {
            // A failed pick is retried each frame, so a spawn follows as soon as a suitable enemy
            // is free or the score allows more types.
            if (i_RandomPlusOne < 0)
            {
                GetRandomEnnemi();
            }

            if (f_Couter <= Time.timeSinceLevelLoad && i_RandomPlusOne >= 0)
            {
                // Score is clamped to 1100, so gaps run from 3–4.5 s at score 0, to 1.5–2.25 s at
                // 1000, to 1.35–2.025 s at the cap.
                float f_DiffFactor = Mathf.Clamp(SC_Manager.f_CurrScore, 0f, 1100f);
                f_Couter = Time.timeSinceLevelLoad + Random.Range(3f - (1.5f * f_DiffFactor / 1000f), 4.5f - (2.25f * f_DiffFactor / 1000f));
                // The chosen entry moves from available to used.
                Li_EnnemiesAvailable[i_RandomPlusOne].T_Ennemi.gameObject.SetActive(true);
                Li_EnnemiesAvailable[i_RandomPlusOne].T_Ennemi.position = V2_StartPosition;
                Li_EnnemisUsed.Add(Li_EnnemiesAvailable[i_RandomPlusOne]);
                Li_EnnemiesAvailable.RemoveAt(i_RandomPlusOne);

                // The pick is redrawn after the removal, since the old index no longer points at
                // the same entry.
                GetRandomEnnemi();

                // When the next enemy has type 1, 3, 5 or 7, the gap before it is doubled; with no
                // pick, type 0 keeps the normal gap.
                int i_TypeE = i_RandomPlusOne < 0 ? 0 : Li_EnnemiesAvailable[i_RandomPlusOne].i_Type;
                if (i_TypeE == 1 || i_TypeE == 3 || i_TypeE == 5 || i_TypeE == 7)
                {
                    f_Couter = Time.timeSinceLevelLoad + Random.Range(3f - (1.5f * f_DiffFactor / 1000f), 4.5f - (2.25f * f_DiffFactor / 1000f)) * 2;
                }
            }

            for (int i = 0; i < Li_EnnemisUsed.Count; i++)
            {
                // Enemies are recycled once their x reaches the mirror of the spawn x.
                if (Li_EnnemisUsed[i].T_Ennemi.position.x <= -V2_StartPosition.x)
                {
                    Li_EnnemisUsed[i].T_Ennemi.gameObject.SetActive(false);
                    Li_EnnemiesAvailable.Add(Li_EnnemisUsed[i]);
                    // i-- keeps the loop from skipping the entry that shifts into the removed
                    // slot.
                    Li_EnnemisUsed.RemoveAt(i--);
                }
            }
        }
    }

    void GetRandomEnnemi()
    {
        // Rerolls until the pick's type is allowed by score; with no such entry available the pick
        // stays -1 and the next spawn waits.
        i_RandomPlusOne = -1;
        if (!Li_EnnemiesAvailable.Exists(e => e.i_Type <= GetMaxEnnemyType()))
        {
            return;
        }
        i_RandomPlusOne = Random.Range(0, Li_EnnemiesAvailable.Count);
        while (Li_EnnemiesAvailable[i_RandomPlusOne].i_Type > GetMaxEnnemyType())
        {
            i_RandomPlusOne = Random.Range(0, Li_EnnemiesAvailable.Count);
        }
    }

    /// <summary>
    /// Score thresholds unlock one type each. A score of 320 allows types 0 to 4, and from 550 on
    /// all types up to 7 are allowed.
    /// </summary>
    int GetMaxEnnemyType()
    {
        if(SC_Manager.f_CurrScore < 100f)
        {
            return 0;
        }
        else if (SC_Manager.f_CurrScore < 150f)
        {
            return 1;
        }
        else if (SC_Manager.f_CurrScore < 250f)
        {
            return 2;
        }
        else if (SC_Manager.f_CurrScore < 300f)
        {
            return 3;
        }
        else if (SC_Manager.f_CurrScore < 400f)
        {
            return 4;
        }
        else if (SC_Manager.f_CurrScore < 450f)
        {
            return 5;
        }
        else if (SC_Manager.f_CurrScore < 550f)
        {
            return 6;
        }
        else if (SC_Manager.f_CurrScore < 600f)
        {
            return 7;
        }

        return 7;
    }

    void GenerateEnnemies()
    {
        Li_EnnemiesGlobal = new List<EnnemyType>();
        Li_EnnemiesAvailable = new List<EnnemyType>();
        Li_EnnemisUsed = new List<EnnemyType>();

        EnnemyType Ennemi;
        for (int i = 0; i < Li_EnnemiesClass.Count; i++)
        {
            // f_Count is compared as a float, so a count of 2.5 would create three copies.
            for (int j = 0; j < Li_EnnemiesClass[i].f_Count; j++)
            {
                Ennemi = new EnnemyType();
                Ennemi.i_Type = i;

                GameObject GA_Tmp = (GameObject)Instantiate(Li_EnnemiesClass[i].GA_Prefab, Vector3.zero, Quaternion.identity);
                GA_Tmp.SetActive(false);
                Ennemi.T_Ennemi = GA_Tmp.transform;

                Li_EnnemiesGlobal.Add(Ennemi);
                Li_EnnemiesAvailable.Add(Ennemi);

                GA_Tmp.transform.parent = T_Ennemis;
            }
        }
    }

    public static void STATIC_ClearEnnemies()
    {
        _instance.ClearEnnemies();
    }

    /// <summary>
    /// Puts every pooled enemy back in the available list, deactivated, and picks the next one
    /// afresh.
    /// </summary>
    void ClearEnnemies()
    {
        Li_EnnemisUsed.Clear();
        Li_EnnemiesAvailable.Clear();

        for (int i = 0; i < Li_EnnemiesGlobal.Count; i++)
        {
            Li_EnnemiesAvailable.Add(Li_EnnemiesGlobal[i]);
            Li_EnnemiesGlobal[i].T_Ennemi.gameObject.SetActive(false);
        }

        GetRandomEnnemi();
    }
}
