using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// Safe spot for bomb 1: a Bomb1 entering the trigger sets bomb1sucess.
public class sucessIndicator : MonoBehaviour
{
    public static sucessIndicator instance;
    public bool bomb1sucess;

    void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            bomb1sucess = true;
        }
    }
}
