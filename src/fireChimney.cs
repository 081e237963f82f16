/*
 * Awake keeps the last-woken component as instance, giving access to its chimneyON flag and its
 * fire and light objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireChimney : MonoBehaviour
{
    public static fireChimney instance;
    public bool chimneyON;
    public GameObject fire;
    public GameObject fLight;

    void Awake()
    {
        instance = this;
    }
}
