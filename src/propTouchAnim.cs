/*
 * Works like the touch toggle in PropTOuch, but the Animator and bool name are set in the
 * inspector. A tap on a collider tagged propName sets animName true, and Wait sets doorTouched
 * 0.02 seconds later, so the next tap on that tag sets it false. Start clears the shared
 * blast.hasHouseExploded flag, and Update disables anim while that flag is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class propTouchAnim : MonoBehaviour
{
    /// <summary>
    /// Kept per prop, so opening one prop does not close another.
    /// </summary>
    public bool doorTouched;

    public Animator anim;

    public string propName;
    public string animName;

    // Use this for initialization
    void Start()
    {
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
                    // On a tap while doorTouched is set, this block still runs first, so animName
                    // goes true and then false within the same frame.
                    if (hit.collider.CompareTag(propName))
                    {

                        anim.SetBool(animName, true);

                        StartCoroutine("Wait",1);
                    }

                    // A second touch closes the prop and clears its flag.
                    if (hit.collider.CompareTag(propName) && doorTouched)

                    {
                        doorTouched = false;
                        anim.SetBool(animName, false);

                        StartCoroutine("Wait2",1);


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
}
