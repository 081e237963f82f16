/*
 * Toggles a TV stand animation on taps of a collider tagged tvstand, and keeps the animator
 * disabled while blast.hasHouseExploded is set. Start clears that shared static flag.
 */
using System.Collections;
using UnityEngine;

public class tvstand_touch : MonoBehaviour
{
	public float speed;
	public bool doorTouched;
	public Animator anim;

	/// <summary>
	/// Resets the shared static flag each time this object starts, as wardrobe_touch also does.
	/// </summary>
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
					if (hit.collider.CompareTag("tvstand"))
					{
						Debug.Log("chair opened");
						anim.SetBool("Istv", true);
						StartCoroutine("Wait");
					}
					// Runs after the open branch in the same tap, so when doorTouched is already
					// true a single tap sets Istv true and then false.
					if (hit.collider.CompareTag("tvstand") && doorTouched)
					{
						Debug.Log("chair closed");
						anim.SetBool("Istv", false);
						StartCoroutine("Wait2");
					}
				}
			}
		}
		// Evaluated every frame, so animation resumes as soon as the flag is cleared.
		if (blast.hasHouseExploded)
		{
			anim.enabled = false;
		}
		else
		{
			anim.enabled = true;
		}

	}

	private IEnumerator Wait() { yield return new WaitForSeconds(0.02f); doorTouched = true; }
	private IEnumerator Wait2() { yield return new WaitForSeconds(0.02f); doorTouched = false; }
}
