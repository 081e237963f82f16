/*
 * Awake keeps the last-woken component as instance, exposing its Animator to other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class transparency : MonoBehaviour
{
    public static transparency instance;
    public Animator anim;

    void Awake()
    {
        instance = this;
    }
}
