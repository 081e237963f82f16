using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dropped bomb of level2's scenes: copies level2's delay into level2.countdown, counts it down
/// and explodes when it reaches 0, unless the bomb is already safe.
/// </summary>
public class blast : MonoBehaviour
{
    public static bool hasExploded;
    public static bool hasHouseExploded;
    public static bool blastSound;

    void Start()
    {
        hasExploded = false;
        hasHouseExploded = false;
        level2.countdown = level2.instance.delay;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicator.instance.bomb1sucess)
        {
            level2.countdown -= Time.deltaTime;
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
