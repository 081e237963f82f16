/*
 * Pushes the bomb after a bookshelf tap. A new touch hitting a BookRack collider sets shelf for 2
 * seconds, and each tap restarts the timer. A Bomb1 that collides with this object in that time
 * gets dir times 15 as force; for example, dir (1, 0, 0) gives (15, 0, 0).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pushbomb9 : MonoBehaviour
{
    public static int force=15;

    bool shelf;
    public Vector3 dir;

    // Use this for initialization
    void Start()
    {


    }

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

            collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
            // Assigning FreezePositionX replaces every other constraint on the bomb, so a
            // FreezePositionZ set earlier by pbomb is lifted here.
            collision.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        shelf = false;
    }
}
