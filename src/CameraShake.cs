/*
 * Two static floats, shake amount and duration, shared through the class; no methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static float shakeAmount;
    public static float shakeDuration;
}
