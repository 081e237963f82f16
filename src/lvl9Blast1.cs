/*
 * Twin of lvl9Blast with its own static hasExploded, which lvl9 also polls, so a blast from either
 * bomb ends the round. On top of the same timeout and collision blasts, a trigger records whether
 * this bomb has entered a Case-tagged volume. It hides its own mesh while caseChecklvl9 reports
 * success with no explosion and no case touch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class lvl9Blast1 : MonoBehaviour
{
    public static bool hasExploded;
    public static bool hasHouseExploded;
    public GameObject fx;
    public bool incase;
    public static bool blastSound;
    public float blastRadius = 7f;
    public float blastForce = 700f;
    void Start()
    {
        incase = false;
        hasExploded = false;
        hasHouseExploded = false;
        CameraShake.shakeAmount = 0f;
        CameraShake.shakeDuration = 0f;
    }

    void FixedUpdate()
    {

        // This bomb is spared on timeout once both bombs are safe, as lvl9Blast's is.
        if (lvl9.countdown <= 0 && !hasExploded && !lvl9.twoBombsSafe)
        {
            if (!lvl9.instance.win1)
            {
                ExplodeBomb();
                fx = Instantiate(fx, transform.position, transform.rotation);
                Debug.Log("bomb and House exploded");
            }


        }
        // Runs on every step while all three conditions hold. incase stays true once set, as only
        // Start clears it.
        if (hasExploded == false && case_touch.caseTouched == false && caseChecklvl9.Casebombsucess == true)
        {


            if (incase)
            {
                GetComponent<MeshRenderer>().enabled = false;
            }

            Debug.Log("bomb exploded");

        }
    }

    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "Bomb1" && !hasExploded)
        {

            ExplodeBomb();
            fx = Instantiate(fx, transform.position, Quaternion.identity);


        }


    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Case")
        {
            incase = true;
        }
    }
    public void ExplodeBomb()
    {
        blastSound = true;
        CameraShake.shakeAmount = 0.4f;
        CameraShake.shakeDuration = 0.15f;
        hasExploded = true;
        // Destroying every Bomb1 object removes the partner bomb too.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject item in gameObjects)
        {
            Destroy(item);
        }
    }
}
