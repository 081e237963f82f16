/*
 * A single static flag, noAcess, shared by every instance; no methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class noaccess : MonoBehaviour
{
    public static bool noAcess;
}
