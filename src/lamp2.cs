/*
 * Turns a tap on a collider tagged Table into a brief lamp animation with sound, and raises two
 * public static flags. Update raycasts from the main camera when a touch begins. offsfx turns the
 * sound and doorTouched off after one second. WaitScreen, started whenever touch 0 ends, clears
 * both flags half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class lamp2 : MonoBehaviour
{
    public static bool doorTouched;
    public static bool screentouched;
    
    public Animator anim;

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
                    if (hit.collider.CompareTag("Table"))
                    {

                        // Returns from Update when the finger is over UI or a UI object is
                        // selected, so the tap has no effect.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        doorTouched = true;
                        
                        StartCoroutine("offsfx");
                        screentouched = true;
                        anim.SetBool("Islamp", true);
                        // Wait2 sets Islamp back to false 0.02 s later, so it acts as a one-shot
                        // pulse.
                        StartCoroutine("Wait2", 1);

                    }
                }
            }
                
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Each ended touch starts another WaitScreen, and each one clears the same two
                    // flags.
                    StartCoroutine("WaitScreen");
                }
            }
             
        }
    }
    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.02f);
        
        anim.SetBool("Islamp", false);
    }
    IEnumerator WaitScreen()
    {
        yield return new WaitForSeconds(0.5f);
        screentouched = false;
        doorTouched = false;
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1);
        au.enabled = false;
        doorTouched = false;
        
    }
}
