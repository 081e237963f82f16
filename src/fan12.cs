using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tap on the collider tagged "fan" turns forcep on, the next tap turns it off; WD_fan pushes
/// only while it is on.
/// </summary>
public class fan12 : MonoBehaviour
{
    public static bool forcep;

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

                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.CompareTag("fan"))
                    {
                        forcep = !forcep;
                    }
                }
            }
        }
    }
}
