/*
 * While a Bomb1-tagged body stays in this trigger, each physics step adds dir times force to it
 * and leaves FreezePositionZ as its only constraint. Each step also starts wait, which replaces
 * the inspector force with 0.5 after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pushbfan9 : MonoBehaviour
{
    public float force;
    public Vector3 dir;



    private void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Bomb1")


        {
            Debug.Log("bomb came kid");
            StartCoroutine("wait");
            other.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
        }

    }

    

    IEnumerator wait()

    {
        yield return new WaitForSeconds(0.2f);
        force = 0.5f;

    }
}
