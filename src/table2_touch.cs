/*
 * A static force value shared by all instances, starting at 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class table2_touch : MonoBehaviour
{
    public static int tableforce = 8;
}
