/*
 * Lets a tap on an object tagged light switch the Animator's Ischair flag on and off, with a
 * half-second sound on each tap. Update reads the first touch and raycasts from the main camera.
 * The static doorTouched flag, raised shortly after an opening tap, tells an opening tap from a
 * closing one, and an unanswered opening closes itself after three seconds. The static
 * screentouched flag is exposed while a light tap is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class light_touch : MonoBehaviour
{
    public static bool doorTouched;
    public Animator anim;
    public static bool screentouched;
    public AudioSource au;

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
                    if (hit.collider.CompareTag("light"))
                    {
                        au.enabled = true;
                        // offsfx turns the sound off 0.5 seconds later, so each tap plays a short
                        // burst.
                        StartCoroutine("offsfx");
                        screentouched = true;
                        StartCoroutine("AutoCloseAnim");
                        anim.SetBool("Ischair", true);
                        // Wait sets doorTouched only after 0.02 seconds, because StartCoroutine
                        // runs it only up to its yield; the flag stays false for the check just
                        // below, so one tap cannot open and close at once.
                        StartCoroutine("Wait", 1);

                    }

                    // When doorTouched is already true, this runs after the block above on the
                    // same tap: it overwrites the true Ischair with false and stops the auto-close
                    // started a moment earlier.
                    if (hit.collider.CompareTag("light") && doorTouched == true)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        doorTouched = false;
                        StopCoroutine("AutoCloseAnim");
                        anim.SetBool("Ischair", false);
                        StartCoroutine("Wait2", 1);
                    }


                }
            }
        }

        if (Input.touchCount > 0)
        {
            // Lifting the finger clears screentouched half a second later through WaitScreen.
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
        yield return new WaitForSeconds(0.5f);
        screentouched = false;
    }
    /// <summary>
    /// Three seconds after an opening tap, clears doorTouched and lowers Ischair, unless a closing
    /// tap stopped this first.
    /// </summary>
    IEnumerator AutoCloseAnim()
    {
        au.enabled = true;
        yield return new WaitForSeconds(3);
        doorTouched = false;
        anim.SetBool("Ischair", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(0.5f);
        au.enabled = false;
    }

}
