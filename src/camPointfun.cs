/*
 * Awake keeps the last-woken component in the static instance, exposing its Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camPointfun : MonoBehaviour
{
    public static camPointfun instance;
    public Animator anim;

    void Awake()
    {
        instance = this;
    }
}
