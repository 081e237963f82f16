/*
 * Records that a Bomb1-tagged object reached this trigger, then four seconds later enables the
 * win2 collider, which Start keeps disabled until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sucessIndicatorlvl10 : MonoBehaviour
{
    public static sucessIndicatorlvl10 instance;
    public bool bomb1sucess;
    public BoxCollider win2;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        win2.GetComponent<BoxCollider>().enabled = false; 
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            bomb1sucess = true;
            // Turning off its own collider lets this trigger fire only once.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine("wait");
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(4);
        win2.GetComponent<BoxCollider>().enabled = true; 
    }
}
