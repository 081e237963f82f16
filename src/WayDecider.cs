/*
 * On collision with a Bomb1-tagged object, pushes its rigidbody by dir times force and then sets
 * its constraints to wayToBlock.
 */
using UnityEngine;

public class WayDecider : MonoBehaviour
{
	public float force;
	public Vector3 dir;
	public RigidbodyConstraints wayToBlock;


	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Bomb1")
		{
			collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
			// Constraints are cleared and then overwritten in one step, so only wayToBlock remains
			// in effect.
			collision.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; collision.gameObject.GetComponent<Rigidbody>().constraints = wayToBlock;
		}
	}
}
