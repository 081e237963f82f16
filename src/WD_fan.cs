/*
 * Pushes a Bomb1-tagged rigidbody along dir scaled by force when it enters this trigger while
 * fan12.forcep is set, then replaces its constraints with wayToBlock.
 */
using UnityEngine;

public class WD_fan : MonoBehaviour
{
	public float force;
	public Vector3 dir;
	public RigidbodyConstraints wayToBlock;


	void OnTriggerEnter(Collider other)
	{
		// The non-short-circuit & reads fan12.forcep even when the tag differs; the result is
		// unchanged.
		if (other.gameObject.tag == "Bomb1" & fan12.forcep)
		{
			other.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
			other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; other.gameObject.GetComponent<Rigidbody>().constraints = wayToBlock;
		}
	}
}
