/*
 * Same tap toggle as the other lamp scripts, for a collider tagged lamp2. A tap opens the lamp and
 * starts a 3 s auto-close, and a tap while doorTouched is true closes it early. forcep is raised
 * on opening and lowered only by WaitScreen, half a second after touch 0 ends, whatever was
 * tapped. Sound lasts half a second, and the animator follows blast.hasHouseExploded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class lamp4 : MonoBehaviour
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


                    if (hit.collider.CompareTag("lamp2"))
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
                        // Delaying doorTouched by 0.02 s keeps the close branch below from running
                        // on this same tap.
                        StartCoroutine("Wait", 1);

                    }
                    if (hit.collider.CompareTag("lamp2") && doorTouched == true)
                    {
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        // Unlike the opening branch, this branch leaves forcep as it is;
                        // WaitScreen clears it.
                        doorTouched = false;
                        StopCoroutine("AutoCloseAnim");
                        anim.SetBool("Islamp", false);
                        StartCoroutine("Wait2", 1);

                    }
                }
             



            }

        }
        // Runs even when no lamp was hit, so any lifted finger schedules forcep to clear.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                StartCoroutine("WaitScreen");
            }
        }
        // Checked every frame, so the animator pauses while the house has exploded.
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
    IEnumerator WaitScreen()
    {
        yield return new WaitForSeconds(0.5f);
        forcep = false;
        
    }
    IEnumerator AutoCloseAnim()
    {
        // Three seconds without a second tap closes the lamp; StopCoroutine in the close branch
        // cancels this by name.
        yield return new WaitForSeconds(3f);
        au.enabled = false;
        doorTouched = false;
        anim.SetBool("Islamp", false);

    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(0.5f);
        au.enabled = false;

    }
}
