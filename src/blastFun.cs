using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FunlvlManager's bomb: copies its delay into FunlvlManager.countdown, counts it down and explodes
/// at 0 unless the bomb is already safe. Only the newest bomb (instance) counts.
/// </summary>
public class blastFun : MonoBehaviour
{
    public static bool hasExploded;
    public static blastFun instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        hasExploded = false;
        FunlvlManager.countdown = FunlvlManager.instance.delay;
    }

    void Update()
    {
        if (!hasExploded && !sucessIndicator.instance.bomb1sucess && instance == this)
        {
            FunlvlManager.countdown -= Time.deltaTime;
            if (FunlvlManager.countdown <= 0)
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
