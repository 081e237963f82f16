using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A rika pickup: a Bomb1 entering its trigger collects it, saves the new total and this rika's
/// key, and hides it.
/// </summary>
public class rotateCollectible : MonoBehaviour
{
    public static int rikasCollected;
    // The rika sound scripts clear this as soon as they start the sound.
    public static bool rikaTouched;
    // This rika's own save key, set per rika in the scene (e.g. "r43").
    public string key;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            rikasCollected += 1;
            PlayerPrefs.SetInt("RikaSaved", rikasCollected);
            PlayerPrefs.SetInt(key, 1);
            rikaTouched = true;
            gameObject.SetActive(false);
        }
    }
}
