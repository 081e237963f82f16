/*
 * Runs a level loop for one bomb: after a 3 s delay a bomb is spawned at bomb1Pos. Each time
 * blast2B reports an explosion before bomb 1 succeeds, another drop is scheduled. FixedUpdate also
 * swaps the timer images between black and a red alert as countdown2b falls, and it shows the win
 * screen once both success flags hold.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static blast2B;

public class level2B : MonoBehaviour
{
    bool Iscreated2;
    public GameObject won;
    [Header("SFX")]
    public AudioSource HrespawnSFX;

    [Header("Bombs")]
    public GameObject bomb1;
    public Transform bomb1Pos;
    private GameObject bomb1Clone;
    [Header("TIMER")]
    public int delay2b;
    public static float countdown2b;
    public static level2B instance;
    public Image imgBlack;
    public Image imgRed;
    public Animator anim;
    [Header("BombStartFx")]
    public GameObject bombStartFx;

    private void Awake()
    {
        instance = this;
        
        // Taken once in Awake; each dropped bomb's blast2B takes delay2b again and counts it down.
        countdown2b = delay2b;
    }
    void Start()
    {
       
        HrespawnSFX.enabled = true;
        
        StartCoroutine("WaitToDropBomb", 1);
    }

    private void FixedUpdate()
    {
        // Values of 5 or less switch to the red alert image and animation.
        if(countdown2b <= 5)
        {
            imgRed.enabled = true;
            anim.SetBool("alert", true);
            imgBlack.enabled = false;
          
        }
        // An exact match happens only right after the value is reset to delay2b, which restores
        // the black image.
        if(countdown2b == delay2b)
        {
            imgBlack.enabled = true;
            imgRed.enabled = false;
            anim.SetBool("alert", false);
        }
        if (blast2B.hasExploded==true && sucessIndicator.instance.bomb1sucess==false)
            {
            bombStartFx.SetActive(false);
            HrespawnSFX.enabled = true;
            blast2B.blastSound = true;
            GetComponent<AudioSource>().enabled = true;
                // WaitToDropBomb clears blast2B.hasExploded before its first yield, so this
                // restart happens once per explosion rather than on every step.
                StartCoroutine("WaitToDropBomb", 1);
            }
        if (sucessIndicator.instance.bomb1sucess == true && sucessIndicator2.bomb2sucess == true)
        {
            StopCoroutine("WaitToDropBomb");
            blast2B.blastSound = true;
            won.SetActive(true);
        }
        // Once set, blastSound keeps this object's AudioSource enabled on every step.
        if (blast2B.blastSound == true)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        sucessIndicator.instance.bomb1sucess = true;
    }
    IEnumerator WaitToDropBomb()
    {
        
        blast2B.hasExploded = false;
        if (Iscreated2 == false)
        {
            yield return new WaitForSeconds(3);
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated2 = false;
            bomb1Clone = Instantiate(bomb1, bomb1Pos.position, bomb1Pos.rotation); 
        }

    }
}
