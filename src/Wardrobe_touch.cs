/*
 * Opens two wardrobe door animators when the first touch begins on a collider tagged
 * wardrobeDoors, plays a sound, and closes the doors after 3 seconds or on a later tap. Both
 * animators are disabled while blast.hasHouseExploded is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class wardrobe_touch : MonoBehaviour
{
	/// <summary>
	/// Static, so every wardrobe_touch in the scene shares one flag, and a tap on one wardrobe can
	/// satisfy the close check of another.
	/// </summary>
	public static bool doorTouched;
	public Animator anim;
	public Animator anim2;
	public AudioSource au;

	void Start() => blast.hasHouseExploded = false;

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
					if (hit.collider.CompareTag("wardrobeDoors"))
					{
						// A touch over UI, or any touch while a UI element is selected, returns
						// from Update and skips the close branch as well.
						if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) || EventSystem.current.currentSelectedGameObject != null)
						{
							return;
						}
						au.enabled = true;
						StartCoroutine("offsfx");
						anim.SetBool("Isward", true);
						anim2.SetBool("Isward", true);
						StartCoroutine("Wait", 1);
						StartCoroutine("AutoCloseAnim");

					}
					// Runs after the open branch in the same tap; stopping AutoCloseAnim by name
					// also stops the copy the open branch just started, so only this close takes
					// effect.
					if (hit.collider.CompareTag("wardrobeDoors") && doorTouched)
					{
						au.enabled = true;
						StartCoroutine("offsfx");
						StopCoroutine("AutoCloseAnim");
						doorTouched = false;
						anim.SetBool("Isward", false);
						anim2.SetBool("Isward", false);
						StartCoroutine("Wait2", 1);
					}
				}
			}
		}

		if (blast.hasHouseExploded)
		{
			anim.enabled = false;
			anim2.enabled = false;
		}
		else
		{
			anim.enabled = true;
			anim2.enabled = true;
		}
	}

	private IEnumerator Wait() { yield return new WaitForSeconds(0.02f); doorTouched = true; }
	private IEnumerator Wait2() { yield return new WaitForSeconds(0.02f); doorTouched = false; }
	/// <summary>
	/// Also switches the sound off, since the 3 second auto-close outlasts the 0.5 second offsfx.
	/// </summary>
	private IEnumerator AutoCloseAnim() { yield return new WaitForSeconds(3f); au.enabled = false; doorTouched = false; anim.SetBool("Isward", false); anim2.SetBool("Isward", false); }
	private IEnumerator offsfx() { yield return new WaitForSeconds(0.5f); au.enabled = false; }
}
