/*
 * Trigger version of the same push: a Bomb1-tagged collider that enters turns the sound on for 2
 * seconds, gets pushed by dir times force, and has its constraints set to wayToBlock.
 */
using System.Collections;
using UnityEngine;

public class WayDeciderTrig : MonoBehaviour
{
	public float force;
	public Vector3 dir;
	public RigidbodyConstraints wayToBlock;
	public AudioSource au;


	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Bomb1")
		{
			// Each entry starts a new wait, so a wait from an earlier entry can turn the sound off
			// before 2 seconds pass for a later one.
			au.enabled = true; StartCoroutine("wait");
			collider.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
			collider.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; collider.gameObject.GetComponent<Rigidbody>().constraints = wayToBlock;
		}
	}

	private IEnumerator wait() { yield return new WaitForSeconds(2f); au.enabled = false; }
}
