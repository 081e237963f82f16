/*
 * Uses the same tap-to-toggle scheme for objects tagged slope, driving the Animator flag light
 * without any sound. A first tap sets the flag and starts a three-second auto-close. doorTouched
 * turns true 0.02 seconds later, so a following tap sets the flag back to false and cancels the
 * auto-close. screentouched is raised on each slope tap and cleared 0.1 seconds after the touch
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class light_touch2 : MonoBehaviour
{
    public static bool doorTouched;
    public Animator anim;
    public static bool screentouched;

    void Start()
    {
       blast.hasHouseExploded = false;

    }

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

                    if (hit.collider.CompareTag("slope"))
                    {
                        
                        screentouched = true;
                        StartCoroutine("AutoCloseAnim");
                        anim.SetBool("light", true);
                        // Wait's 0.02-second delay keeps doorTouched false for the check below in
                        // this same frame.
                        StartCoroutine("Wait", 1);

                    }

                    // Runs after the opening block on the same tap, so its false overrides the
                    // true just set.
                    if (hit.collider.CompareTag("slope") && doorTouched == true)
                    {
                       
                        doorTouched = false;
                        StopCoroutine("AutoCloseAnim");
                        anim.SetBool("light", false);
                        StartCoroutine("Wait2", 1);
                    }

                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                StartCoroutine("WaitScreen");
            }

        }


    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.02f);
        doorTouched = true;

    }

    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.02f);
        doorTouched = false;
    }



    IEnumerator WaitScreen()
    {
        yield return new WaitForSeconds(0.1f);
        screentouched = false;
    }
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3);
        doorTouched = false;
        anim.SetBool("light", false);
    }

}
