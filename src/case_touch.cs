/*
 * Awake records itself as the static instance; caseTouched is a static flag shared by all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class case_touch : MonoBehaviour
{
    public static case_touch instance;
    public static bool caseTouched;

    void Awake()
    {
        instance = this;
    }
}
