using UnityEngine;

public class thisIslvl3 : MonoBehaviour
{
    public static bool lvl3;
    // Start is called before the first frame update
   

    void Start()
    {
        // Static, so it stays true after this object is gone; nothing here clears it.
        lvl3 = true;
    }
}
