/*
 * A single static flag, found, shared by every instance; no methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class musicM_5 : MonoBehaviour
{
    public static bool found;
}
