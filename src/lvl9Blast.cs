/*
 * Blows up this bomb either when lvl9's countdown reaches 0 or when another Bomb1 body hits it.
 * ExplodeBomb sets the static hasExploded, which lvl9 polls to end the round, and the retry paths
 * in lvl9 clear it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class lvl9Blast : MonoBehaviour
{
    public static bool hasExploded;
    public static bool hasHouseExploded;
    public GameObject fx;
    public static bool blastSound;
    public float blastRadius = 7f;
    public float blastForce = 700f;
    void Start()
    {
        hasExploded = false;
        hasHouseExploded = false;
        CameraShake.shakeAmount = 0f;
        CameraShake.shakeDuration = 0f;
    }

    void FixedUpdate()
    {

        // The timeout is skipped once both bombs are safe or win1 is set. hasExploded stops the
        // blast repeating on later steps.
        if (lvl9.countdown <= 0 && !hasExploded && !lvl9.twoBombsSafe)
        {
            if (!lvl9.instance.win1)
            {
                ExplodeBomb();
                fx = Instantiate(fx, transform.position, transform.rotation);
                Debug.Log("bomb and House exploded");
            }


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

    public void ExplodeBomb()
    {
        blastSound = true;
        CameraShake.shakeAmount = 0.4f;
        CameraShake.shakeDuration = 0.15f;
        hasExploded = true;
        // Every Bomb1 object is destroyed, the partner bomb included, so one blast ends both.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject item in gameObjects)
        {
            Destroy(item);
        }
    }
}
