/*
 * Runs a two-bomb ice level. WaitToDropBomb spawns a bomb at bomb1Pos after 3 s; it is started by
 * Start and again through the public startIce. Each physics step hides rika objects already
 * recorded in PlayerPrefs, and plays the respawn and blast sounds after an explosion while bomb 2
 * has not succeeded. When both bombs succeed, it shows the end screen and reports an achievement.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level2Ice : MonoBehaviour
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

    public static level2Ice instance;
    public Image imgBlack;
    public Image imgRed;
    public Animator anim;
    [Header("BombStartFx")]
    public GameObject bombStartFx;

    public GameObject pauseMenu;
    public GameObject AdB;
    public GameObject retryB;
    public GameObject rika1;
    public GameObject rika2;
    public GameObject rika3;
    public GameObject rika4;
    public GameObject touchDisabler;


    private void Awake()
    {
        instance = this;
        // Statics outlive scene loads, so bomb 2's success flag is cleared on entry.
        sucessIndicator2.bomb2sucess = false;
    }
    void Start()
    {
        StartCoroutine("WaitToDropBomb", 1);
    }

    private void FixedUpdate()
    {
        // GetInt returns 0 for a missing key, so an unset key keeps the object visible.
        if (PlayerPrefs.GetInt("r43") == 1)
        {
            rika1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("r44") == 1)
        {
            rika2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("r45") == 1)
        {
            rika3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("r46") == 1)
        {
            rika4.SetActive(false);
        }
       
        
        // bomb1sucess is tested as false in one half and true in the other, so the test comes down
        // to hasExploded being true and bomb2sucess being false.
        if ((blastIce.hasExploded == true && sucessIndicatorlvl10.instance.bomb1sucess == false && sucessIndicator2.bomb2sucess == false) || (blastIce.hasExploded == true  && sucessIndicatorlvl10.instance.bomb1sucess == true && sucessIndicator2.bomb2sucess == false))
        {
            bombStartFx.SetActive(false);
            HrespawnSFX.enabled = true;
            blastIce.blastSound = true;
            // This branch does not restart WaitToDropBomb.
            GetComponent<AudioSource>().enabled = true;
        }
       
        // Checked every step, so while both flags hold, the UI activation and achievement report
        // repeat.
        if (sucessIndicatorlvl10.instance.bomb1sucess == true && sucessIndicator2.bomb2sucess == true)
        {
            StopCoroutine("WaitToDropBomb");
            blastIce.blastSound = true;
            won.SetActive(true);
            touchDisabler.SetActive(true);
            pauseMenu.SetActive(true);
            retryB.SetActive(true);
            AdB.SetActive(true);
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ALMOST_COMPLETE_ID", 100.0f, (bool success) => {
                });
            }
        }
    }
    IEnumerator WaitToDropBomb()
    {
        // Hides the start effect after 1 s, before the 3 s wait below shows it, so the effect is
        // left on after the drop.
        StartCoroutine("offBsfx");

        // Cleared before the first yield, so the explosion branch in FixedUpdate stops matching
        // right away.
        blastIce.hasExploded = false;
        if (Iscreated2 == false)
        {
            yield return new WaitForSeconds(3);
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated2 = false;
            bomb1Clone = Instantiate(bomb1, bomb1Pos.position, bomb1Pos.rotation);  
        }

    }
    
    public void startIce()
    {
        StartCoroutine("WaitToDropBomb", 1);
    }
    IEnumerator offBsfx()
    {
        yield return new WaitForSeconds(1);
        bombStartFx.SetActive(false);
    }
}
