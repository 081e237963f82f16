/*
 * Switches a lamp's glow animation on and off when the first touch begins on a collider tagged
 * with propName. forcep and lampTouched are static, so every lamp_touch instance shares them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lamp_touch : MonoBehaviour
{
	public string propName;
    public Animator anim;
    public static bool lampTouched;
    public static bool forcep;

    void Update(){

		//lamp glowing on press
        if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit)){
					if (hit.collider.CompareTag (propName)){
						forcep = true;
						anim.SetBool ("Islamp", true);
						// lampTouched turns true 0.02 s later, so the same tap cannot also run the
						// toggle-off branch.
						StartCoroutine ("Wait",1);
					}
					//toggle off
					if (hit.collider.CompareTag (propName) && lampTouched == true){
						lampTouched = false;
						forcep = false;
						anim.SetBool ("Islamp", false);
						StartCoroutine ("Wait2",1);
						
						
					}
				}

			}
		}
		
		
	}
        //delay for smooth anim transition
	private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.02f);
        lampTouched = true;

    }
    private IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.02f);
        lampTouched = false;

    }
}
