/*
 * An empty component with no fields or methods beyond MonoBehaviour's.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class washing_touch : MonoBehaviour
{
}
