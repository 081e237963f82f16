/*
 * Opens a shelf animation when the first touch begins on a collider tagged Player, plays a sound
 * for 1.2 seconds, and closes the shelf after 3 seconds or on a later tap. doorTouched becomes
 * true 0.05 seconds after opening, and the close branch checks it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class touchDetect : MonoBehaviour
{
	public float speed;
	public bool doorTouched;
	public AudioSource au;

	// Update is called once per frame
	void Update()
	{
		if (Input.touchCount > 0)
		{
			var touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began)
			{
				var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast(ray, out RaycastHit hit))
				{
					if (hit.collider.CompareTag("Player"))
					{
						// A touch over UI, or any touch while a UI element is selected, is ignored
						// completely, close branch included, because return leaves Update.
						if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
						{
							return;
						}
						Debug.Log("shelf opened");
						au.enabled = true;
						StartCoroutine("offsfx");
						GetComponent<Animator>().SetBool("IsHidden", true);
						StartCoroutine("Wait", 1);
						StartCoroutine("AutoCloseAnim");
					}
					// Runs in the same tap as the open branch above; StopCoroutine by name stops
					// every AutoCloseAnim started by name here, including the one just started.
					if (hit.collider.CompareTag("Player") && doorTouched)
					{
						StopCoroutine("AutoCloseAnim");
						doorTouched = false;
						GetComponent<Animator>().SetBool("IsHidden", false);
						StartCoroutine("Wait2", 1);
					}
				}
			}
		}
	}

	private IEnumerator Wait() { yield return new WaitForSeconds(0.05f); doorTouched = true; }
	private IEnumerator Wait2() { yield return new WaitForSeconds(0.05f); doorTouched = false; }
	private IEnumerator AutoCloseAnim() { yield return new WaitForSeconds(3f); doorTouched = false; GetComponent<Animator>().SetBool("IsHidden", false); }
	private IEnumerator offsfx() { yield return new WaitForSeconds(1.2f); au.enabled = false; }
}
