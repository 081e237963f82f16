/*
 * Turns taps on the stove-tagged object into opening and closing the fridge animation through the
 * Isfridge bool, each with a one-second sound. An opening tap starts a three-second auto close and
 * sets doorTouched after 0.02 seconds. A later tap while doorTouched is set closes the fridge and
 * stops the auto close. screentouched stays true until one second after a touch ends, and every
 * frame the animator is disabled while blast.hasHouseExploded is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stove_touch : MonoBehaviour
{
    public static bool doorTouched;
    public Animator anim;
    public static bool screentouched;
    public AudioSource au;
    void Start()
    {
        // Clears the shared explosion flag so the animator is enabled when the scene starts.
        blast.hasHouseExploded = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0); //You can change the value to whateve touch you want to get
            if (touch.phase == TouchPhase.Began)
            {
                Ray raycast = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit raycastHit;
                // Only the nearest collider on the ray is tested, so anything in front of the
                // stove blocks the tap.
                if (Physics.Raycast(raycast, out raycastHit))
                {

                    if (raycastHit.collider.CompareTag("stove"))
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        screentouched = true;
                        anim.SetBool("Isfridge", true);
                        StartCoroutine("Wait", 1);
                        StartCoroutine("AutoCloseAnim"); //automatically close counter door after 3 secs 
                    }

                    // Runs after the block above in the same frame, so a closing tap first sets
                    // Isfridge true and restarts the auto close, then sets it false and stops it.
                    if (raycastHit.collider.CompareTag("stove") && doorTouched)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        doorTouched = false;
                        anim.SetBool("Isfridge", false);
                        StartCoroutine("Wait2", 1);
                        StopCoroutine("AutoCloseAnim");
                    }


                }
            }
        }



        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Every ended touch starts its own one-second timer.
                StartCoroutine("WaitScreen");
            }
        }


        if (blast.hasHouseExploded)
        {
            anim.enabled = false;
        }
        else
        {
            anim.enabled = true;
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
        yield return new WaitForSeconds(1f);
        screentouched = false;
    }
    //automatically close counter door after 3 secs 
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3f);
        doorTouched = false;
        anim.SetBool("Isfridge", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1f);
        au.enabled = false;
    }
}
