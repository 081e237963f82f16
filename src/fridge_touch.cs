/*
 * Toggles a fridge door animation when the first touch begins on a Fridge-tagged collider: one tap
 * opens it, and a later tap or a two-second timer closes it. The static doorTouched and
 * screentouched flags let other scripts read the door state and whether the screen was touched
 * recently. A short sound is enabled for one second on each toggle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class fridge_touch : MonoBehaviour
{
    public static bool doorTouched;
    public Animator anim;
    public static bool screentouched;

    public AudioSource au;

    private void Start()
    {
        // Clears the house blast flag when this scene starts.
        blast.hasHouseExploded = false;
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

                if (Physics.Raycast(ray, out hit))
                {
                    // Checking if fridge is touched

                    if (hit.collider.CompareTag("Fridge"))
                    {
                        // Touches over UI, or made while a UI element is selected, are ignored;
                        // return leaves Update, so the closing check below is skipped as well.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }

                        au.enabled = true;
                        StartCoroutine("offsfx");

                        screentouched = true;
                        
                        anim.SetBool("Isfridge", true);
                        // doorTouched turns true 0.02 s later, so the tap that opens the door
                        // cannot also pass the close check in the same frame.
                        StartCoroutine("Wait",1);
                        StartCoroutine("AutoCloseAnim");
      

                    }

                    // Checking if fridge is touched for the second time

                    if (hit.collider.CompareTag("Fridge") && doorTouched == true)
                    {

                        au.enabled = true;
                        StartCoroutine("offsfx");
                        doorTouched = false;
                        anim.SetBool("Isfridge", false);
                        StartCoroutine("Wait2", 1);
                        // Cancels the two-second auto-close so it cannot act again on a door this
                        // tap already closed.
                        StopCoroutine("AutoCloseAnim");


                    }
                }

            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // screentouched stays true until 1.5 s after the finger lifts.
                StartCoroutine("WaitScreen");
            }
        }


    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.02f);
        doorTouched = true;

    }
    private IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.02f);
        doorTouched = false;

    }

    private IEnumerator WaitScreen()
    {
        yield return new WaitForSeconds(1.5f);
        screentouched = false;
    }

    private IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(2f);
        doorTouched = false;
        anim.SetBool("Isfridge", false);
    }

    private IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1);
        au.enabled = false;
    }
}
