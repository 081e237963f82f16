using UnityEngine;

public class thisIslvl7 : MonoBehaviour
{
    public static bool itsLvl7;
    // Start is called before the first frame update
    void Start()
    {
        // Static, so it stays true after this object is gone; nothing here clears it.
        itsLvl7 = true;
    }
}
