/*
 * Shows s2 one second after bomb 1 succeeds and hides s1; an explosion from blast or blastIce
 * restores s1 and hides s2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class icebombverify : MonoBehaviour
{
    public GameObject s1;
    public GameObject s2;
    void Update()
    {
        if (sucessIndicatorlvl10.instance.bomb1sucess)
        {
            s1.SetActive(false);
            StartCoroutine("wait");
           
        }
        // Checked after the success branch, so this reset wins in any frame where both conditions
        // hold.
        if(blast.hasExploded || blastIce.hasExploded)
        {
            StopCoroutine("wait");
            s1.SetActive(true);
            s2.SetActive(false);
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        s2.SetActive(true);
    }
}
