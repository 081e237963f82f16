/*
 * Enables the audio source for one second each time rotateCollectible.rikaTouched is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class soundRikaFun : MonoBehaviour
{
    public AudioSource au;

    // Update is called once per frame
    void Update()
    {
        if (rotateCollectible.rikaTouched)
        {
           au.enabled = true;
           StartCoroutine("offRikaSFX");
        }
    }
    IEnumerator offRikaSFX()
    {
        // Cleared before the first yield, so the next Update starts no second coroutine.
        rotateCollectible.rikaTouched = false;
        yield return new WaitForSeconds(1);
        au.enabled = false;
    }
}
