using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dropped bomb of level2's scenes: counts its own time and sets level2.countdown to level2's live
/// delay less that time, so extra time reaches the running countdown; explodes when it reaches 0,
/// unless the bomb is already safe. Only the newest bomb (instance) counts.
/// </summary>
public class blast : MonoBehaviour
{
    public static bool hasExploded;
    public static bool hasHouseExploded;
    public static bool blastSound;
    public static blast instance;
    float timeCounted;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        hasExploded = false;
        hasHouseExploded = false;
        level2.countdown = level2.instance.delay;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicator.instance.bomb1sucess && instance == this)
        {
            timeCounted += Time.deltaTime;
            level2.countdown = level2.instance.delay - timeCounted;
            if (level2.countdown <= 0)
            {
                ExplodeBomb();
            }
        }
    }

    public void ExplodeBomb()
    {
        blastSound = true;
        hasExploded = true;
        hasHouseExploded = true;
        Destroy(gameObject);
    }
}
