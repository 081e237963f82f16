/*
 * Exposes the last instance to run Awake and sets its mainmenu flag in Start.
 */
using UnityEngine;

public class thisIsmainM : MonoBehaviour
{
    public static thisIsmainM instance;
    public bool mainmenu;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        mainmenu = true;
    }
}
