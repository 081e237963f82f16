/*
 * Lets a tapped bookshelf push the bomb. A new touch whose ray hits a collider tagged BookRack
 * opens a 2 second window, and each tap restarts it. A Bomb1 that collides with this object during
 * the window gets dir times 70 added as force; for example, dir (0, 0, 1) gives (0, 0, 70).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pushbomb2 : MonoBehaviour
{
    /// <summary>
    /// Static, so every pushbomb2 shares this value and a change made through one applies to all.
    /// </summary>
    public static int force = 70;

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
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        shelf = false;
    }
}
