/*
 * Toggles the tablebaba animator bool on taps that begin on a Chair-tagged object, with a
 * one-second sound for each change. An opening tap starts a three-second auto close and sets
 * doorTouched 0.02 seconds later. A tap while doorTouched is set closes the animation and stops
 * the auto close. Touches over UI are ignored, and the animator is disabled while
 * blast.hasHouseExploded is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class tableNew_touch : MonoBehaviour
{
    public bool doorTouched;
    public Animator anim;
    public AudioSource au;
    void Start()
    {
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
                // Only the nearest collider on the ray is tested, so an object in front of the
                // chair takes the tap.
                if (Physics.Raycast(raycast, out raycastHit))
                {

                    if (raycastHit.collider.CompareTag("Chair"))
                    {
                        // Returning from Update here also skips the explosion check below for that
                        // frame.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        anim.SetBool("tablebaba", true);
                        StartCoroutine("Wait", 1);
                        StartCoroutine("AutoCloseAnim"); //automatically close counter door after 3 secs 

                    }

                    // Runs after the opening block in the same frame, so a closing tap sets
                    // tablebaba true and then false, and the auto close it just started is stopped
                    // again.
                    if (raycastHit.collider.CompareTag("Chair") && doorTouched)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        StopCoroutine("AutoCloseAnim");
                        doorTouched = false;
                        anim.SetBool("tablebaba", false);
                        StartCoroutine("Wait2", 1);
                    }

                }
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
    //automatically close counter door after 3 secs 
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3f);
        doorTouched = false;
        anim.SetBool("tablebaba", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1f);
        au.enabled = false;
    }
}
