/*
 * Awake records itself as the static instance; caseTouched is a static flag shared by every
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class case_touch11 : MonoBehaviour
{
    public static case_touch11 instance;
    public static bool caseTouched;

    void Awake()
    {
        instance = this;
    }
}
