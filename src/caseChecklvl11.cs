using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// The case of ThreeBM1's level: a Bomb1 entering the trigger sets Casebombsucess and adds one safe bomb.
public class caseChecklvl11 : MonoBehaviour
{
    public static bool Casebombsucess;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            Casebombsucess = true;
            ThreeBM1.instance.bombsSafeCount += 1;
        }
    }
}
