/*
 * Sets the static thisIsmainmenu flag when this object's Start runs.
 */
using UnityEngine;

public class thisIsMM : MonoBehaviour
{
    public static bool thisIsmainmenu;
   
    void Start()
    {
        thisIsmainmenu = true;
    }
}
