/*
 * Same tap-and-push behaviour as lampT, for a collider tagged Lamp. A tap pulses the Islamp
 * animation with one second of sound, and a colliding object tagged Bomb1 is pushed along dir
 * scaled by tableforce. The animator is frozen while blast.hasHouseExploded is true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class lamp_touch2 : MonoBehaviour
{
    public bool doorTouched;
    public Animator anim;
    public Vector3 dir;

    /// <summary>
    /// A separate static from lampT's tableforce, shared by every lamp_touch2 instance.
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
                    if (hit.collider.CompareTag("Lamp"))
                    {

                        // Taps that land on UI, or are made while a UI object is selected, return
                        // before any effect.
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
            // The push is dir times 8 unless tableforce is changed; for example, dir (0, 1, 0)
            // gives (0, 8, 0).
            collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * tableforce);
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.01f);
       

        // Islamp stays true for only 0.01 s, so the animator sees it as a brief trigger.
        anim.SetBool("Islamp", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(1);
        au.enabled = false;

    }
}
