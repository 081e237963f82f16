/*
 * Sets the static bomb2sucess flag when a Bomb1-tagged object enters this trigger.
 */
using UnityEngine;


public class sucessIndicator2 : MonoBehaviour
{
    public static bool bomb2sucess;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            bomb2sucess = true;
        }
    }
}
