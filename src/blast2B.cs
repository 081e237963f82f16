using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// level2B's bomb: copies delay2b into level2B.countdown2b, counts it down and explodes at 0 unless
/// the bomb is already safe.
/// </summary>
public class blast2B : MonoBehaviour
{
    public static bool hasExploded;
    public static bool blastSound;

    void Start()
    {
        hasExploded = false;
        level2B.countdown2b = level2B.instance.delay2b;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicator.instance.bomb1sucess)
        {
            level2B.countdown2b -= Time.deltaTime;
            if (level2B.countdown2b <= 0)
            {
                ExplodeBomb();
            }
        }
    }

    public void ExplodeBomb()
    {
        blastSound = true;
        hasExploded = true;
        Destroy(gameObject);
    }
}
