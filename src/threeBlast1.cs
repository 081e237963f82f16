/*
 * Sets off the explosion when the ThreeBM1 countdown reaches zero while ThreeBM1 does not report
 * three bombs safe, or when a Bomb1-tagged object hits this one. Exploding sets blastSound, shakes
 * the camera and destroys every Bomb1-tagged object, but not this one.
 */
using UnityEngine;

public class ThreeBlast1 : MonoBehaviour
{
    public static bool hasExploded;
    public static bool hasHouseExploded;
    public GameObject fx;
    public static bool blastSound;
    public float blastRadius = 7f;
    public float blastForce = 700f;
 
    // Start is called before the first frame update
    void Start()
    {
        hasExploded = false;
        hasHouseExploded = false;
        CameraShake.shakeAmount = 0f;
        CameraShake.shakeDuration = 0f;
    }

    void FixedUpdate()
    {
        
        if (ThreeBM1.countdown <= 0 && !hasExploded && ThreeBM1.instance.bombsSafeCount != 3)
        {

            ExplodeBomb();
            fx = Instantiate(fx, transform.position, transform.rotation);
            Debug.Log("bomb and House exploded");
        }
        // Once the case bomb is marked successful, with no explosion yet and the case untouched,
        // the case_touch11 component is switched off.
        if (!hasExploded && !case_touch11.caseTouched && caseChecklvl11.Casebombsucess)
        {
            case_touch11.instance.enabled = false;
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        // This path ignores hasExploded, so every Bomb1 collision explodes again and spawns
        // another effect.
        if (collision.gameObject.tag == "Bomb1")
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
        GameObject[] bombs = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject bomb in bombs)
        {
            Destroy(bomb);


        }
    }
}
