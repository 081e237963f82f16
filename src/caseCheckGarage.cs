using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// The case: a Bomb1 entering the trigger sets Casebombsucess.
public class caseCheckGarage : MonoBehaviour
{
    public static bool Casebombsucess;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            Casebombsucess = true;
        }
    }
}
