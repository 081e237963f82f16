/*
 * When an object tagged Bomb1 enters this trigger, it hides chan and topHouse, sets the animator's
 * cam bool and has levelLast schedule its next bomb drop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelLastTrigger : MonoBehaviour
{
    public GameObject topHouse;
    public Animator anim;
    public GameObject chan;
    public static levelLastTrigger instance;
   
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bomb1")
        {
            chan.SetActive(false);
            topHouse.SetActive(false);
            anim.SetBool("cam", true);
            levelLast.instance.startIce();

        }
    }
}
