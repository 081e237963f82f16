/*
 * Disables the animator when an object tagged Bomb1 enters this trigger.
 */
using UnityEngine;


public class stopAnimFrika : MonoBehaviour
{

    public Animator anim;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Bomb1"))
        {
            anim.enabled = false;
        }
    }
}
