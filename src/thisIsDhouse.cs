using UnityEngine;

public class thisIsDhouse : MonoBehaviour
{
    public static bool itsLvlDhouse;
    // Start is called before the first frame update
    void Start()
    {
        // Static, so it stays true after this object is gone; nothing here clears it.
        itsLvlDhouse = true;
    }
}
