/*
 * Opens and closes an animated prop by touch. Every frame it raycasts the first new touch, and
 * when the hit collider carries the tag in propName it sets the Animator's Ischair bool. A 0.02
 * second coroutine then marks the prop as open in doorTouched, so a later tap on the same tag
 * closes it. Start clears blast.hasHouseExploded, and Update switches the Animator off while that
 * shared flag is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PropTOuch : MonoBehaviour
{
    /// <summary>
    /// Each PropTOuch keeps its own open state, so opening one prop does not close another.
    /// </summary>
    public bool doorTouched;
    public string propName;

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
                    // The tag is checked on whichever collider was hit, so every PropTOuch with a
                    // matching propName reacts, not only the object that was touched.
                    if (hit.collider.CompareTag(propName))
                    {
                        
                        GetComponent<Animator>().SetBool("Ischair", true);

                        StartCoroutine("Wait",1);
                    }

                    if (hit.collider.CompareTag(propName) && doorTouched)

                    {
                        doorTouched = false;
                        GetComponent<Animator>().SetBool("Ischair", false);

                        StartCoroutine("Wait2",1);


                    }
                }
            }
        }
        if (blast.hasHouseExploded)

        {
            GetComponent<Animator>().enabled = false;

        }
        else
        {
            GetComponent<Animator>().enabled = true;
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
