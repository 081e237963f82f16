/*
 * On collision with a Bomb1-tagged object, pushes it by dir times force and sets its constraints
 * to wayToBlock, but only while lamp3.forcep and lamp3.doorTouched are both true.
 */
using UnityEngine;

public class wayDecider3 : MonoBehaviour
{
	public float force;
	public Vector3 dir;
	public RigidbodyConstraints wayToBlock;


	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Bomb1" && lamp3.forcep && lamp3.doorTouched)
		{
			collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
			collision.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; collision.gameObject.GetComponent<Rigidbody>().constraints = wayToBlock;
		}
	}
}
