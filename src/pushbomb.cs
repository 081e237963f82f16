using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After a tap on a "BookRack" collider, for 2 seconds any bomb hitting this object gets pushed
/// along dir.
/// </summary>
public class pushbomb : MonoBehaviour
{
    /// <summary>
    /// Static, so every pushbomb shares this value and a change affects them all.
    /// </summary>
    public static int force = 12;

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
                    // Each tap starts the timer again, so the window lasts 2 seconds from the
                    // newest tap.
                    StopCoroutine("wait");
                    StartCoroutine("wait");
                }
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Only a collision starting inside the window pushes; a bomb already resting here is not
        // pushed.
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
