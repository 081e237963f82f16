/*
 * Tap toggle for a collider tagged lamp5. A tap plays half a second of sound, raises forcep and
 * Islamp and starts a 3 s auto-close. A tap while doorTouched is true lowers both and cancels the
 * auto-close. Either close path also clears doorTouched, and the animator is enabled only while
 * blast.hasHouseExploded is false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class lamp5 : MonoBehaviour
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


                    if (hit.collider.CompareTag("lamp5"))
                    {
                        // Leaves Update when the touch is over UI or something is selected,
                        // skipping both branches.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        forcep = true;
                        StartCoroutine("AutoCloseAnim");
                        anim.SetBool("Islamp", true);
                        // doorTouched rises 0.02 s later, so the frame of this tap cannot also
                        // reach the close branch.
                        StartCoroutine("Wait", 1);

                    }
                    // With doorTouched already true, the opening branch runs first in the same
                    // frame and this one then overrides it.
                    if (hit.collider.CompareTag("lamp5") && doorTouched == true)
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
  
    /// <summary>
    /// Fires three seconds after opening unless it is stopped by name from the close branch.
    /// </summary>
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3f);
        au.enabled = false;
        forcep = false;
        doorTouched = false;
        anim.SetBool("Islamp", false);

    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(0.5f);
        au.enabled = false;

    }
}
