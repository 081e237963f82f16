/*
 * Awake keeps the last-woken component in instance; isMoving is a plain public flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bomb1Ice : MonoBehaviour
{
    public static bomb1Ice instance;
    public bool isMoving;

    void Awake()
    {
        instance = this;
    }
}
