/*
 * Toggles a lamp animation when a collider tagged lamp is tapped. The first tap sets Islamp and
 * forcep and starts a 1.5 s auto-close; a tap while doorTouched is true closes the lamp at once
 * and cancels the auto-close. Sound plays for one second on each tap, and the animator runs only
 * while blast.hasHouseExploded is false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class lamp3 : MonoBehaviour
{
    public static bool doorTouched;
    public Animator anim;
    public static bool forcep;

    public AudioSource au;

    // Start is called before the first frame update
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


                    if (hit.collider.CompareTag("lamp"))
                    {
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        forcep = true;
                        StartCoroutine("AutoCloseAnim");
                        anim.SetBool("Islamp", true);
                        // doorTouched turns true 0.02 s later rather than here, so the close
                        // branch below cannot fire on the same tap that opened the lamp.
                        StartCoroutine("Wait", 1);

                    }
                    // Not exclusive with the branch above: on a tap with doorTouched already true
                    // both branches run, and this one's values for forcep and Islamp, plus the
                    // stopped auto-close, win.
                    if (hit.collider.CompareTag("lamp") && doorTouched == true)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        forcep = false;
                        doorTouched = false;
                        StopCoroutine("AutoCloseAnim");
                        anim.SetBool("Islamp", false);
                        StartCoroutine("Wait2", 1);

                    }
                }
                



            }

        }
        // Re-evaluated every frame, so the animator freezes while the house has exploded and
        // resumes when the flag clears.
        if (blast.hasHouseExploded == true)
        {
            anim.enabled = false;
        }
        else if (blast.hasHouseExploded == false)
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
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(1.5f);
        forcep = false;
        doorTouched = false;
        anim.SetBool("Islamp", false);

    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1);
        au.enabled = false;

    }
}
