using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// lvl10's bomb: counts its own time and sets lvl10.countdown to lvl10's live delay less that time,
/// so extra time reaches the running countdown; it runs until the ice bomb is safe and explodes at 0.
/// </summary>
public class blastlvl10 : MonoBehaviour
{
    public static bool hasExploded;
    float timeCounted;

    void Start()
    {
        hasExploded = false;
        lvl10.countdown = lvl10.instance.delay;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicator2.bomb2sucess)
        {
            timeCounted += Time.deltaTime;
            lvl10.countdown = lvl10.instance.delay - timeCounted;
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
