using UnityEngine;

public class WayDecider : MonoBehaviour
{
	public float force;
	public Vector3 dir;
	public RigidbodyConstraints wayToBlock;


	/// <summary>
	/// On contact a Bomb1 body is pushed along dir scaled by force, then its axes are locked to
	/// wayToBlock.
	/// </summary>
	void OnCollisionEnter(Collision collider)
	{
		if (collider.gameObject.tag == "Bomb1")
		{
			collider.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
			// Constraints are cleared first, so only wayToBlock's locks remain and none carry
			// over.
			collider.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; collider.gameObject.GetComponent<Rigidbody>().constraints = wayToBlock;
		}
	}
}
