/*
 * Spawns the fx effect and destroys this bomb when the ThreeBM1 countdown reaches zero while
 * ThreeBM1 does not report three bombs safe; exploding also sets blastSound and shakes the camera.
 */
using UnityEngine;

public class ThreeBlast3 : MonoBehaviour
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
        // Static flags are shared by all instances, so a single explosion stops every ThreeBlast3
        // from exploding again.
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
            // Destroy only takes effect at frame end, so this transform is still usable here.
            fx = Instantiate(fx, transform.position, transform.rotation);
            Debug.Log("bomb and House exploded");
        }
        if(!hasExploded && !case_touch.caseTouched && caseCheck.Casebombsucess)
        {
            Debug.Log("bomb exploded");
        }
    }

 
    public void ExplodeBomb()
    {
        blastSound = true;
        CameraShake.shakeAmount = 0.4f;
        CameraShake.shakeDuration = 0.15f;
        hasExploded = true;
        Destroy(gameObject);
     }
}
