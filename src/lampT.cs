/*
 * Plays a quick lamp animation pulse with one second of sound when a collider tagged lamp2 is
 * tapped. It also pushes any object tagged Bomb1 that collides with this one along dir. The
 * animator is enabled only while blast.hasHouseExploded is false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class lampT : MonoBehaviour
{
    public bool doorTouched;
    public Animator anim;
    public Vector3 dir;

    /// <summary>
    /// Static, so all lampT instances share one force scale; lamp_touch2 has its own.
    /// </summary>
    public static int tableforce = 8;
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

                        // A touch over UI, or a selected UI object, ends Update for this frame.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");
                        anim.SetBool("Islamp", true);
                        StartCoroutine("Wait",1);

                    }
                }



            }

        }
        if (blast.hasHouseExploded == true)
        {
            anim.enabled = false;
        }
        else if(blast.hasHouseExploded == false)
        {
            anim.enabled = true;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bomb1")
        {
            Debug.Log("asdasdasdas");
            // Assumes the bomb has a Rigidbody; with dir (1, 0, 0) the push is (8, 0, 0) in the
            // default force mode.
            collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * tableforce);
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.01f);
       

        // Resets Islamp 0.01 s after it was set, so each tap makes a short pulse.
        anim.SetBool("Islamp", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1);
        au.enabled = false;

    }
}
