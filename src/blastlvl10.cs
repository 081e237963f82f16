using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// lvl10's bomb: copies its delay into lvl10.countdown, counts it down and explodes at 0 unless the
/// bomb is already safe.
/// </summary>
public class blastlvl10 : MonoBehaviour
{
    public static bool hasExploded;

    void Start()
    {
        hasExploded = false;
        lvl10.countdown = lvl10.instance.delay;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicatorlvl10.instance.bomb1sucess)
        {
            lvl10.countdown -= Time.deltaTime;
            if (lvl10.countdown <= 0)
            {
                ExplodeBomb();
            }
        }
    }

    public void ExplodeBomb()
    {
        hasExploded = true;
        Destroy(gameObject);
    }
}
