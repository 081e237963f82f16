using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// The case of lvl9's level: a Bomb1 entering the trigger sets Casebombsucess and adds one safe bomb.
public class caseChecklvl9 : MonoBehaviour
{
    public static bool Casebombsucess;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            Casebombsucess = true;
            lvl9.instance.bombsSafeCount += 1;
        }
    }
}
