/*
 * Shows the tutorial two seconds into a level by freezing time, disabling the pause and hint
 * buttons and opening the tutorial pages. Unpause undoes all of this and enables lvl. Awake also
 * copies level2's realTime into its delay and hides the timer when the watermelon bomb is
 * selected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameManagerTUT : MonoBehaviour
{
    public static gameManagerTUT instance;
    public GameObject showTut;
    public GameObject welcometut;
    public GameObject timertut;
    public GameObject hinttut;

    public GameObject showRikasTut;
    public Button pauseB;
    public Button hintB;
    public GameObject chairText;
    public level2 lvl;
    public GameObject topbar;
    public Button retryB;

    //script handling tutorial pages in transparent levels
    void Awake()

    {
        instance = this;
        // Relies on level2.instance already being set when this Awake runs.
        level2.instance.delay = level2.instance.realTime;



        //if bomb 2 is selected, time condition is removed as a fail criteria
        if(PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            level2.instance.timert.SetActive(false);

        }

    }
    private void Start()
    {
        StartCoroutine("showhelp1");

    }

    public void Unpause()
    {
        Time.timeScale = 1;
        pauseB.interactable = true;
        hintB.interactable = true;
        showTut.SetActive(false);
        showChairText();
        lvl.enabled = true;
        retryB.interactable = true;
        pauseB.interactable = true;
        hintB.interactable = true;

    }

    public void showRikastut()
    {
        welcometut.SetActive(false);
        timertut.SetActive(false);
        hinttut.SetActive(false);
        showRikasTut.SetActive(true);


    }

    public void showChairText()
    {
        chairText.SetActive(true);
        StartCoroutine("wait");


    }

   
    private IEnumerator wait()
    {
        // Runs on scaled time, which Unpause has just set back to 1.
        yield return new WaitForSeconds(2);
        chairText.SetActive(false);
    }

    private IEnumerator showhelp1()
    {
        // This is a scaled wait, so it ends before time is frozen below.
        yield return new WaitForSeconds(2);

        Time.timeScale = 0;
        topbar.SetActive(true);
        pauseB.interactable = false;
        hintB.interactable = false;
        showTut.SetActive(true);

    }
}
