/*
 * A single static flag, found, shared by every instance; no methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static bool found;
}
