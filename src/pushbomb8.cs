/*
 * Pushes the bomb after a bookshelf tap: tapping a BookRack collider opens a 2 second window, and
 * a Bomb1 that collides during it gets dir times 12 as force.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pushbomb8 : MonoBehaviour
{
    public static int force = 12;

    bool shelf;
    public Vector3 dir;



    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit) && hit.collider.CompareTag("BookRack"))
                {
                    shelf = true;
                    StopCoroutine("wait");
                    StartCoroutine("wait");
                }
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bomb1" && shelf == true)
        {
            // Zeroing pbomb.force stops pbomb triggers from adding their push until one of their
            // wait coroutines sets it back to 0.5.
            pbomb.force = 0;
            collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
            collision.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // The final value is FreezePositionX alone, so the Z position and rotations are left
            // free.
            collision.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;

        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        shelf = false;
    }
}
