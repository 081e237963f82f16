/*
 * Opens and closes a drawer animation through the Ismini bool when the first touch begins on a
 * Drawer-tagged object, with a one-second sound for each change. An opening tap starts a
 * three-second auto close and sets doorTouched 0.02 seconds later. A tap while doorTouched is set
 * closes the drawer and stops that auto close. screentouched clears 0.1 seconds after a touch
 * ends, and the animator is off while blast.hasHouseExploded is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class table5 : MonoBehaviour
{
    /// <summary>
    /// Static flags shared by every table5 and readable from other scripts.
    /// </summary>
    public static bool doorTouched;
    public Animator anim;
    public static bool screentouched;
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
                if (Physics.Raycast(raycast, out raycastHit))
                {

                    if (raycastHit.collider.CompareTag("Drawer"))
                    {
                        // Touches over UI, or while a UI object is selected, leave Update early,
                        // so neither toggle block nor the explosion check runs that frame.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        screentouched = true;
                        StartCoroutine("AutoCloseAnim"); //automatically close counter door after 3 secs 
                        anim.SetBool("Ismini", true);
                        StartCoroutine("Wait", 1);

                    }

                    // The early return above already covers Drawer hits over UI, so this block
                    // needs no check of its own. Running after the opening block, a closing tap
                    // sets Ismini true and then false in one frame.
                    if (raycastHit.collider.CompareTag("Drawer") && doorTouched)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        doorTouched = false;
                        StopCoroutine("AutoCloseAnim");
                        anim.SetBool("Ismini", false);
                        StartCoroutine("Wait2", 1);
                    }

                }
            }
        }

      
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Every ended touch starts its own 0.1-second timer.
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
        yield return new WaitForSeconds(0.1f);
        screentouched = false;
    }
    //automatically close counter door after 3 secs 
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3f);
        doorTouched = false;
        anim.SetBool("Ismini", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1f);
        au.enabled = false;
    }
}
