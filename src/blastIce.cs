using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// level2Ice's ice bomb: does not count down itself; it explodes once lvl10.countdown reaches 0,
/// unless it is already safe.
/// </summary>
public class blastIce : MonoBehaviour
{
    public static bool hasExploded;
    public static bool blastSound;

    void Update()
    {
        if (!hasExploded && lvl10.countdown <= 0 && !sucessIndicator2.bomb2sucess)
        {
            ExplodeBomb();
        }
    }

    public void ExplodeBomb()
    {
        blastSound = true;
        hasExploded = true;
        Destroy(gameObject);
    }
}
