/*
 * Opens and closes a table by touch through the Animator's IstableR bool, with a short sound on
 * each tap. A first tap on a collider tagged table2 opens the table, starts a 0.02 second Wait
 * that sets doorTouched, and starts AutoCloseAnim, which closes the table after 3 seconds. A tap
 * while doorTouched is set closes the table at once and cancels the auto-close. Touches over UI
 * are ignored, and the Animator is disabled while blast.hasHouseExploded is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class lvl8table : MonoBehaviour
{
   public bool doorTouched;
public 	Animator anim;
    public AudioSource au;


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
			
				if (hit.collider.CompareTag("table2"))
				 {

                        // The return leaves Update entirely, so that frame also skips the Animator
                        // enable check further down.
                        if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
                        {
                            return;
                        }
                        au.enabled = true;
                        StartCoroutine("offsfx");
                   

                    anim.SetBool("IstableR",true);

						 StartCoroutine("Wait",1);
					  
						 StartCoroutine("AutoCloseAnim"); 
				   }

					if (hit.collider.CompareTag("table2") && doorTouched)

					{
                        au.enabled = true;
                        StartCoroutine("offsfx");
                       
                        // StopCoroutine by name stops every running AutoCloseAnim on this object,
                        // including the one started above during the same tap.
                        StopCoroutine("AutoCloseAnim");
                        doorTouched = false;
                        anim.SetBool("IstableR", false);
                       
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
    IEnumerator AutoCloseAnim()
    {
        yield return new WaitForSeconds(3f);
        doorTouched = false;
        anim.SetBool("IstableR", false);
    }
    IEnumerator offsfx()
    {
        yield return new WaitForSeconds(.5f);
        // Disables au half a second after each tap enables it.
        au.enabled = false;
    }

}
