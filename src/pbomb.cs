/*
 * While a Bomb1-tagged body stays in the trigger, each physics step pushes it by dir times the
 * shared static force, leaves FreezePositionZ as its only constraint and zeroes
 * table2_touch.tableforce. Each step also starts wait, which sets force to 0.5 after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pbomb : MonoBehaviour
{
    public static float force;
    public Vector3 dir;

    

    private void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Bomb1")


        {
            Debug.Log("bomb came kid");
            // Zeroes table2_touch's table push.
            table2_touch.tableforce = 0;
            StartCoroutine("wait");
            other.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
            
        }
    }

    IEnumerator wait()

    {
        yield return new WaitForSeconds(0.2f);
        force = 0.5f;

    }
}
