/*
 * One static flag, forcep, shared across instances, with no behaviour of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fan13 : MonoBehaviour
{
    public static bool forcep;
}
