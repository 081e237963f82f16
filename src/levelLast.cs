/*
 * Runs the last level's bomb drops and win check. startIce starts WaitToDropBomb, which after 3 s
 * spawns the bomb type chosen in PlayerPrefs at bomb1Pos. Each physics step plays the blast sound
 * and hides the start effect after an explosion while bomb 1 has not succeeded. When
 * lvl14BCount.bCount is exactly 2, it shows the won screen, hides the pause, retry and ad buttons,
 * and reports an achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelLast : MonoBehaviour
{

    bool Iscreated1;
    public GameObject won;
    [Header("Bombs")]
    [Header("SFX")]
    public GameObject freeBomb;
    public GameObject freeBomb2;
    public GameObject blueBomb;
    public GameObject redBomb;
    public GameObject yellowBomb;
    public GameObject singleTNTbomb;
    public GameObject doubleTNTbomb;
    public GameObject watermelonBomb;
    public Transform bomb1Pos;

    private GameObject freeBombClone;
    private GameObject freeBomb2Clone;
    private GameObject blueBombClone;
    private GameObject redBombClone;
    private GameObject yellowBombClone;
    private GameObject singleTNTBombClone;
    private GameObject doubleTNTBombClone;
    private GameObject waterMelonbombClone;
    [Header("TIMER")]

    public static levelLast instance;
    [Header("BombStartFx")]
    public GameObject bombStartFx;

    public GameObject pauseMenu;
    public GameObject pauseMenuB;
    public GameObject AdB;
    public GameObject retryB;
    public GameObject touchDisabler;

    private void Awake()
    {
        instance = this;
        // Resets the bomb count and bomb 1's success flag for this scene.
        lvl14BCount.bCount = 0;
       sucessIndicator.instance.bomb1sucess = false;
    }
    void Start()
    {
      
    }

    private void FixedUpdate()
    {
        if (blast.hasExploded == true && sucessIndicator.instance.bomb1sucess == false)
        {
            bombStartFx.SetActive(false);
           blast.blastSound = true;
            GetComponent<AudioSource>().enabled = true;
        }
       
        // Only the value 2 matches; a count that moves past 2 leaves this branch.
        if (lvl14BCount.bCount == 2)
        {
            won.SetActive(true);
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            touchDisabler.SetActive(true);
            Debug.Log("DONE last");
            // Reported on every step while the count stays at 2, and only when the local user is
            // authenticated.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ACT_1_COMPLETE_ID", 100.0f, (bool success) => {
                });
            }
        }
        
    }
    IEnumerator WaitToDropBomb()
    {
        // Cleared before the first yield, so the explosion branch in FixedUpdate stops matching as
        // soon as a drop is scheduled.
        blast.hasExploded = false;
        // Its 1 s hide lands before the 3 s show below, so the start effect ends up visible after
        // the bomb spawns.
        StartCoroutine("offBsfx");
        if (Iscreated1 == false)
        {
            yield return new WaitForSeconds(3);
            bombStartFx.SetActive(true);
            Iscreated1 = false;
            // The first selection key equal to 1 wins, in this order; for example, red and yellow
            // both set gives a red bomb, and no key set gives freeBomb.
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                // Each clone field keeps only the most recent instance of its type.
                blueBombClone = Instantiate(blueBomb, bomb1Pos.position, bomb1Pos.rotation);
            }
            else if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                redBombClone = Instantiate(redBomb, bomb1Pos.position, bomb1Pos.rotation);
            }
            else if (PlayerPrefs.GetInt("yellowBombselected") == 1)
            {
                yellowBombClone = Instantiate(yellowBomb, bomb1Pos.position, bomb1Pos.rotation);
            }
            else if (PlayerPrefs.GetInt("freeBomb2selected") == 1)
            {
                freeBomb2Clone = Instantiate(freeBomb2, bomb1Pos.position, bomb1Pos.rotation);
            }
            else if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                singleTNTBombClone = Instantiate(singleTNTbomb, bomb1Pos.position, bomb1Pos.rotation);
            }

            else if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                doubleTNTBombClone = Instantiate(doubleTNTbomb, bomb1Pos.position, bomb1Pos.rotation);
            }

            else if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                waterMelonbombClone = Instantiate(watermelonBomb, bomb1Pos.position, bomb1Pos.rotation);
            }
            else
            {
                freeBombClone = Instantiate(freeBomb, bomb1Pos.position, bomb1Pos.rotation);
            }
        }

    }

    /// <summary>
    /// Within this class this is the only way a drop starts; levelLastTrigger calls it when a bomb
    /// enters its trigger.
    /// </summary>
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
