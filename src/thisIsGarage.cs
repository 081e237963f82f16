using UnityEngine;

public class thisIsGarage : MonoBehaviour
{
    public static bool IsGarage;
    // Start is called before the first frame update
    void Start()
    {
        // Static, so it stays true after this object is gone; nothing here clears it.
        IsGarage = true;
    }
}
