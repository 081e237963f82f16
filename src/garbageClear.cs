/*
 * Destroys the whole hierarchy of any H1-tagged object entering this trigger and sets the static
 * Gcleared flag three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class garbageClear : MonoBehaviour
{
    public static bool Gcleared;


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "H1")
        {
            Destroy(other.transform.root.gameObject);
            StartCoroutine("wait");
        }
    }
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
        Gcleared = true;
    }
}
