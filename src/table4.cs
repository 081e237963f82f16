/*
 * When the first touch begins on a Table-tagged object, plays a one-second sound and sets the
 * Istable animator bool, which is cleared one second later. No tap closes it; each tap starts its
 * own one-second reset. The animator is disabled while blast.hasHouseExploded is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class table4 : MonoBehaviour
{
    public bool doorTouched;
    public Animator anim;
    public AudioSource au;

    void Start()
    {
        // Resets the shared explosion flag so the animator starts enabled.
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
                    if (raycastHit.collider.CompareTag("Table"))
                    {
                        // A touch over UI, or while a UI object is selected, returns from Update,
                        // which also skips the animator check below for that frame.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");

                        anim.SetBool("Istable", true);
                        StartCoroutine("AutoCloseAnim"); //automatically close after 1 sec 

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

    //automatically close after 1 sec 
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("Istable", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1f);
        au.enabled = false;
    }
}
