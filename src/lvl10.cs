/*
 * Runs one bomb level: it picks the countdown and the bomb prefab from the PlayerPrefs selection
 * flags, spawns the bomb at bomb1Pos, and in FixedUpdate switches the timer graphics, shows game
 * over after an explosion and applies rewarded-ad results. The ad buttons set bPrintClicked or
 * timeIncreaseClicked before asking ads.instance for a video; FixedUpdate waits for RAdWatched and
 * starts the matching pause coroutine. Retry, WINRetry and startAfterGOverICEBOMB reset static
 * flags on several other level scripts and restart WaitToDropBomb, which rebuilds delay. Pauses
 * that must run while the game is frozen count real time, not scaled time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lvl10 : MonoBehaviour
{
    public GameObject won;
    bool Iscreated1;
    public static bool Onebombsafe;

    [Header("SFX")]
    public AudioSource HrespawnSFX;

    [Header("Bombs")]
    public GameObject freeBomb,freeBomb2, blueBomb, redBomb, yellowBomb, singleTNTbomb, doubleTNTbomb, watermelonBomb;
    public Transform bomb1Pos;
    GameObject freeBombClone,freeBomb2Clone, blueBombClone, redBombClone, yellowBombClone, singleTNTBombClone, doubleTNTBombClone, waterMelonbombClone;

    [Header("TIMER")]
    public int delay;
    public int delayBlue;
    /// <summary>
    /// Base delay restored on each respawn for bombs other than blue and watermelon.
    /// </summary>
    public int realTime;
    public int adwatchNtimer;
    public int DrealTime;
    /// <summary>
    /// Shared countdown value: Awake seeds it from delayBlue or delay, and FixedUpdate reads it to
    /// choose the red or the black timer image.
    /// </summary>
    public static float countdown;
    /// <summary>
    /// Set in Awake to the latest instance, so it can be reached through the type.
    /// </summary>
    public static lvl10 instance;

    public Image imgBlack, imgRed;
    public Animator anim;


    [Header("BombStartFx")]
    public GameObject bombStartFx;
    [Header("UI")]
    public GameObject pauseMenu;
    public GameObject pauseMenuB, AdB, retryB, unmute, uiBar;
    public Text rikaC;
    public GameObject singlewayHINT, doublewayHINT, exitHINT;
    public GameObject Gover;
    public bool retryClicked;
    public int LeveltoLoad;
    public GameObject adWarning,hintMenu,showBluePrintIMG,timerIncreasedPanel;
    /// <summary>
    /// Which reward is pending: showBluePrint and IncreaseTime each set exactly one of these before
    /// the video is requested.
    /// </summary>
    public static bool bPrintClicked,timeIncreaseClicked;
    [Header("SFX")]
    public AudioSource rikaSFX,uiSfx;

    [Header("Lbar")]
    public GameObject loadingBar;
    public Slider slider;
    bool loadingDone;

    AsyncOperation operation;
    public GameObject timert;
    public int mainmenuScene;

    public BoxCollider win1, win2;
    public GameObject Ready;

    public GameObject touchDisabler;// Disable the touch

    /// <summary>
    /// Pending three-second bonus, set by the extra-time reward and used up by the next
    /// WaitToDropBomb.
    /// </summary>
    bool timeSucess;
    /// <summary>
    /// Whether blastedTimes was four at the previous physics step.
    /// </summary>
    bool adWarned;

    public sucessIndicatorlvl10 si;
    public ratingManagerIce rm;



    private void Awake()
    {
        AudioListener.volume = 1;
        instance = this;
        // The top UI bar appears 1.8 seconds after load.
        StartCoroutine("WaitToShowUI");

        // A blue bomb selection seeds countdown from delayBlue instead of delay.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            countdown = delayBlue;
        }
        else
        {
            countdown = delay;
        }
        // Overwrites the volume of 1 set above; PlayerPrefs.GetFloat returns 0 when the key was
        // never saved, so the level would then start silent.
        AudioListener.volume = PlayerPrefs.GetFloat("masterVolume");//load volume

        // Clears both success flags and hides every rating panel, so the level starts unrated.
        si.bomb1sucess = false;
        sucessIndicator2.bomb2sucess = false;

        rm.awesomePanel.SetActive(false);
        rm.welldonePanel.SetActive(false);
        rm.nicePanel.SetActive(false);


    }

    void Start()
    {
        // Shows each hint that matches the selected bomb; hints are only switched on here, while
        // WaitToDropBomb also switches them off.
        if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singlewayHINT.SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doublewayHINT.SetActive(true);
        }
        if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            exitHINT.SetActive(true);
        }

        // The watermelon bomb hides the timer and uses a delay of 5000.
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            timert.SetActive(false);
            delay = 5000;
        }

        // Loads the saved collectible count into the shared counter and shows it with a leading
        // space.
        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikaC.text = " " + rotateCollectible.rikasCollected;
        // The first bomb appears after the 1.5-second wait inside WaitToDropBombAtSTART.
        StartCoroutine("WaitToDropBombAtSTART", 1);

    }

    private void FixedUpdate()
    {

        // Red alert at five or fewer. The next check runs after this one, so if delay is 5 or less
        // and countdown equals it, the black image wins.
        if (countdown <= 5)
        {
            imgRed.enabled = true;
            anim.SetBool("alert", true);
            imgBlack.enabled = false;
        }
        // Exact float-to-int equality: it holds only when countdown is exactly delay's whole
        // value, for example 20.0 against a delay of 20.
        if (countdown == delay)
        {
            imgBlack.enabled = true;
            imgRed.enabled = false;
            anim.SetBool("alert", false);
        }



        if (blastlvl10.hasExploded == true)
        {
            // Both cases need bomb2sucess false, and together they accept either value of
            // bomb1sucess, so game over depends only on the second bomb not succeeding. The block
            // hides the buttons and panels, enables the sounds, and waitGO shows game over one
            // second later.
            if ((sucessIndicatorlvl10.instance.bomb1sucess == false && sucessIndicator2.bomb2sucess == false) || (sucessIndicatorlvl10.instance.bomb1sucess == true && sucessIndicator2.bomb2sucess == false))
            {
                bombStartFx.SetActive(false);
                HrespawnSFX.enabled = true;
                blast.blastSound = true;
                GetComponent<AudioSource>().enabled = true;
                pauseMenu.SetActive(false);
                retryB.SetActive(false);
                AdB.SetActive(false);
                StartCoroutine("waitGO", 1);
                hintMenu.SetActive(false);
                timerIncreasedPanel.SetActive(false);


            }
        }


        // Rika Auido
        if (rotateCollectible.rikaTouched == true)
        {
            // offRikaSFX clears rikaTouched at once, so one pickup starts the sound once, and it
            // silences the sound after a second.
            rikaSFX.enabled = true;
            StartCoroutine("offRikaSFX");
        }



        // Shows the ad warning once when the retry count reaches four, unless ads were removed.
        if (Ads_Punish.blastedTimes == 4 && PlayerPrefs.GetInt("removeads") != 1 && adWarned == false)
        {

                adWarning.SetActive(true);
                StartCoroutine("hideAdWarning");
        }
        // Recorded after the check, so the warning starts only on the first step at four and not
        // again on each step while the count stays there.
        adWarned = Ads_Punish.blastedTimes == 4;


        // RAdWatched is cleared only after the one-second pause, so the click is cleared here and
        // no physics step in between starts this coroutine again.
        if (ads.instance.RAdWatched == true && bPrintClicked == true)
        {
            bPrintClicked = false;
            StartCoroutine(hintpause(1));
        
        }

        if (ads.instance.RAdWatched == true && timeIncreaseClicked == true)
        {
            timeIncreaseClicked = false;
            StartCoroutine(hintTimerpause(1));

        }
    }
    /// <summary>
    /// Waits one second of real time after the blueprint ad, then swaps the hint menu for the
    /// blueprint image. Through hintpausewait it freezes the game after one more second. The loop
    /// reads realtimeSinceStartup, so it moves on at a near-zero timeScale.
    /// </summary>
    IEnumerator hintpause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        hintMenu.SetActive(false);
        ads.instance.RAdWatched = false;
        showBluePrintIMG.SetActive(true);
        StartCoroutine(hintpausewait(1));


    }
    /// <summary>
    /// Shared ending of both rewards: another one-second real-time wait, then timeScale 0 keeps the
    /// game frozen until CloseBP or CloseTimerSucess resumes it.
    /// </summary>
    IEnumerator hintpausewait(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 0;


    }

    /// <summary>
    /// Extra-time reward: the same one-second real-time pause as hintpause, then it shows the timer
    /// panel and records the bonus.
    /// </summary>
    IEnumerator hintTimerpause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        timeSucess = true;
        timerIncreasedPanel.SetActive(true);
        ads.instance.RAdWatched = false;
        hintMenu.SetActive(false);
        // Adds three seconds to the live delay; timeSucess makes the next WaitToDropBomb add them
        // again once after it resets delay.
        delay += 3;
        StartCoroutine(hintpausewait(1));


    }


    /// <summary>
    /// Counts scaled time, so it finishes only while timeScale is above zero.
    /// </summary>
    IEnumerator waitGO()
    {
        yield return new WaitForSeconds(1);
        Gover.SetActive(true);
        touchDisabler.SetActive(true);

    }

    /// <summary>
    /// Restart from the game-over screen: stops the pending game-over display and resets the same
    /// shared state as Retry, but does not destroy Bomb1-tagged objects or add to blastedTimes.
    /// </summary>
    public void startAfterGOverICEBOMB()
    {
        StopCoroutine("waitGO");

        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        // Re-arms win1 and disables win2, the starting state of the two win triggers.
        win1.GetComponent<BoxCollider>().enabled = true;
        win2.GetComponent<BoxCollider>().enabled = false;

        fireChimney.instance.chimneyON = false;
        fireChimney.instance.enabled = true;
        bomb1Ice.instance.isMoving = false;
        fireChimney.instance.fire.SetActive(false);
        fireChimney.instance.fLight.SetActive(true);
        sucessIndicatorlvl10.instance.bomb1sucess = false;
        sucessIndicator2.bomb2sucess = false;
        noaccess.noAcess = false;
        Gover.SetActive(false);
        touchDisabler.SetActive(false);


        blastlvl10.hasExploded = false;
        blastIce.hasExploded = false;
        // Respawns the bomb with a rebuilt delay and restarts the ice through level2Ice.
        StartCoroutine("WaitToDropBomb", 1);
        level2Ice.instance.startIce();
    }



    /// <summary>
    /// Initial spawn. It creates exactly one prefab, chosen by the first selection flag equal to 1
    /// in the order blue, red, yellow, freeBomb2, single TNT, double TNT, watermelon, and otherwise
    /// the free bomb. For example, if the red and yellow flags are both 1, red is spawned.
    /// </summary>
    IEnumerator WaitToDropBombAtSTART()
    {
        blastlvl10.hasExploded = false;
        if (Iscreated1 == false)
        {
            yield return new WaitForSeconds(1.5f);
            // The start effect turns on and the respawn sound off as the bomb appears.
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;

            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                blueBombClone = Instantiate(blueBomb, bomb1Pos.position, bomb1Pos.rotation);
                // The blue bomb gets three extra seconds on delay here, which its blastlvl10
                // counts down from.
                delay += 3;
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
    /// Respawn path for the restart methods: it resets the hints, timer visibility and delay for
    /// the current selection, then spawns in the same priority order as WaitToDropBombAtSTART,
    /// without the 1.5-second wait.
    /// </summary>
    IEnumerator WaitToDropBomb()
    {

        // Unlike Start, each hint is hidden when its bomb is not selected, so hints from an
        // earlier selection do not stay visible.
        if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singlewayHINT.SetActive(true);
        }
        else
        {
            singlewayHINT.SetActive(false);
        }
        if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doublewayHINT.SetActive(true);
        }
        else
        {
            doublewayHINT.SetActive(false);
        }
        if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            exitHINT.SetActive(true);
        }
        else
        {
            exitHINT.SetActive(false);
        }
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            timert.SetActive(false);
            // Delay is rebuilt on each respawn (5000 here, else realTime), so earlier additions are
            // lost except for the timeSucess bonus below.
            delay = 5000;
        }
        else
        {
            timert.SetActive(true);
            delay = realTime;

        }

        // Blue overrides everything set above, including the watermelon value.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            delay = delayBlue;
        }

        // The bonus is consumed once, after the blue override so the blue bomb gets it too: a
        // later retry goes back to realTime or delayBlue.
        if (timeSucess == true)
        {
            // Example: with realTime 20 the delay becomes 23 now, and the following respawn gives
            // 20 again.
            delay += 3;
            timeSucess = false;
        }


        if (PlayerPrefs.GetInt("yellowBombselected") == 1)
        {
            
        }
        else
        {
            rotateCollectible.rikasCollected = rotateCollectible.rikasCollected;
        }

        PlayerPrefs.Save();

        blastlvl10.hasExploded = false;
        // offBsfx hides the start effect one second after it is shown below.
        StartCoroutine("offBsfx");
        if (Iscreated1 == false)
        {
            // Even a zero-second wait suspends the coroutine, so the bomb appears on a later frame
            // than the reset above.
            yield return new WaitForSeconds(0);
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;

            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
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


    IEnumerator WaitToShowUI()
    {
        yield return new WaitForSeconds(1.8f);
        uiBar.SetActive(true);
    }
    /// <summary>
    /// Hides the ad warning after five seconds of scaled game time.
    /// </summary>
    IEnumerator hideAdWarning()
    {
        yield return new WaitForSeconds(5);
        adWarning.SetActive(false);

    }
    IEnumerator offRikaSFX()
    {
        rotateCollectible.rikaTouched = false;
        yield return new WaitForSeconds(1);
        rikaSFX.enabled = false;
    }
    //ADs

  
    public void showRewarded()
    {
        // Requests a video without setting either reward flag, so FixedUpdate applies no blueprint
        // or extra time for it.
        ads.instance.ShowRewardBasedVideo();
    }



    /// <summary>
    /// Freezes the game fully and blocks touches until Unpause.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        pauseMenuB.SetActive(true);
        uiSfx.enabled = true;

        pauseMenu.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        touchDisabler.SetActive(true);
    }

    public void Unpause()
    {
        Ready.SetActive(true);
        StartCoroutine(Pause(3));
        pauseMenuB.SetActive(false);

    }
    /// <summary>
    /// Three-second countdown with Ready shown, then normal speed and the in-game buttons return.
    /// realtimeSinceStartup is used because scaled time barely moves at this timeScale.
    /// </summary>
    IEnumerator Pause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1;
        Ready.SetActive(false);
        uiSfx.enabled = false;
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
    }

    public void Mute()
    {
        AudioListener.volume = 0;
        unmute.SetActive(true);
        uiSfx.enabled = true;
    }

    /// <summary>
    /// Sets full volume 1 rather than the masterVolume value read in Awake.
    /// </summary>
    public void unMute()
    {
        AudioListener.volume = 1;
        unmute.SetActive(false);
        uiSfx.enabled = false;
    }


    /// <summary>
    /// Retry after a loss: stops the pending WaitToDropBomb on level2Ice and destroys each object
    /// tagged Bomb1. It adds one to blastedTimes, and at four FixedUpdate shows the ad warning.
    /// Then it resets the shared level state and respawns the bomb.
    /// </summary>
    public void Retry()
    {
        level2Ice.instance.StopCoroutine("WaitToDropBomb");

        GameObject[] bombs;
        bombs = GameObject.FindGameObjectsWithTag("Bomb1");
        Ads_Punish.blastedTimes++;
        foreach (GameObject bomb in bombs)
        {
            GameObject.Destroy(bomb);
        }

        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        win1.GetComponent<BoxCollider>().enabled = true;
        win2.GetComponent<BoxCollider>().enabled = false;

        fireChimney.instance.chimneyON = false;
        fireChimney.instance.enabled = true;
        bomb1Ice.instance.isMoving = false;
        fireChimney.instance.fire.SetActive(false);
        fireChimney.instance.fLight.SetActive(true);
        sucessIndicatorlvl10.instance.bomb1sucess = false;
        ratingManagerIce.instance.welldonePanel.SetActive(false);
        ratingManagerIce.instance.awesomePanel.SetActive(false);
        ratingManagerIce.instance.nicePanel.SetActive(false);
        sucessIndicator2.bomb2sucess = false;
        noaccess.noAcess = false;
        Gover.SetActive(false);


        blastlvl10.hasExploded = false;
        blastIce.hasExploded = false;
        StartCoroutine("WaitToDropBomb", 1);
        won.SetActive(false);
        level2Ice.instance.startIce();
    }

    /// <summary>
    /// The same reset as Retry, used after a win, except that it leaves blastedTimes unchanged and
    /// also hides touchDisabler.
    /// </summary>
    public void WINRetry()
    {
        level2Ice.instance.StopCoroutine("WaitToDropBomb");

        GameObject[] bombs;
        bombs = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject bomb in bombs)
        {
            GameObject.Destroy(bomb);
        }

        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        win1.GetComponent<BoxCollider>().enabled = true;
        win2.GetComponent<BoxCollider>().enabled = false;

        fireChimney.instance.chimneyON = false;
        fireChimney.instance.enabled = true;
        bomb1Ice.instance.isMoving = false;
        fireChimney.instance.fire.SetActive(false);
        fireChimney.instance.fLight.SetActive(true);
        sucessIndicatorlvl10.instance.bomb1sucess = false;
        ratingManagerIce.instance.welldonePanel.SetActive(false);
        ratingManagerIce.instance.awesomePanel.SetActive(false);
        ratingManagerIce.instance.nicePanel.SetActive(false);
        sucessIndicator2.bomb2sucess = false;
        noaccess.noAcess = false;
        Gover.SetActive(false);
        touchDisabler.SetActive(false);

        blastlvl10.hasExploded = false;
        blastIce.hasExploded = false;
        StartCoroutine("WaitToDropBomb", 1);
        won.SetActive(false);
        level2Ice.instance.startIce();
    }



    public void Mainmenu()
    {
        // Restores normal speed first, because the loading coroutine's WaitForSeconds runs on
        // scaled time.
        Time.timeScale = 1;
        StartCoroutine(MM(mainmenuScene));
    }
    IEnumerator MM(int mainmenuScene)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(0);
        operation = SceneManager.LoadSceneAsync(mainmenuScene);

        while (!operation.isDone)
        {
            // LoadSceneAsync reports at most 0.9 until activation, so dividing by 0.9 fills the
            // whole bar; a progress of 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            slider.value = progress;

            loadingDone = true;
            yield return null;
        }

    }



    public void NextLevel()
    {
        // Clears three static case flags before the five-second wait and the scene load.
        caseCheckGarage.Casebombsucess = false;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        StartCoroutine(loadLvl(LeveltoLoad));
    }

    IEnumerator loadLvl(int sceneIndex)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(5);
        operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / .9f);
            slider.value = progress;

            loadingDone = true;
            yield return null;
        }

    }


    /// <summary>
    /// Opens the hint menu with the game fully frozen and touches blocked; CloseHintMenu undoes
    /// each step.
    /// </summary>
    public void showHINTMenu()
    {
        hintMenu.SetActive(true);
        uiSfx.enabled = true;
        pauseMenu.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        Time.timeScale = 0;
        touchDisabler.SetActive(true);

    }
    public void CloseHintMenu()
    {
        uiSfx.enabled = false;
        hintMenu.SetActive(false);
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        Time.timeScale = 1;
        touchDisabler.SetActive(false);
    }
    public void showBluePrint()
    {
        // FixedUpdate applies the reward once ads.instance.RAdWatched becomes true while this flag
        // is set.
        bPrintClicked = true;
        timeIncreaseClicked = false;
        ads.instance.ShowRewardBasedVideo();
    }

    public void IncreaseTime()
    {

        bPrintClicked = false;
        timeIncreaseClicked = true;
        ads.instance.ShowRewardBasedVideo();
    }


    public void CloseBP()
    {
        showBluePrintIMG.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeBP(3));
    }
    /// <summary>
    /// Three-second Ready countdown in real time after the blueprint image closes, then resumes
    /// play and clears bPrintClicked.
    /// </summary>
    IEnumerator closeBP(int p)
    {
       
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1;
        Ready.SetActive(false);
        bPrintClicked = false;
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);

    }

    public void CloseTimerSucess()
    {
        timerIncreasedPanel.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeTimerSucess(3));
    }
    /// <summary>
    /// Same three-second real-time countdown after the extra-time panel closes, then resumes play
    /// and clears timeIncreaseClicked.
    /// </summary>
    IEnumerator closeTimerSucess(int p)
    {

        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1;
        Ready.SetActive(false);
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
        timeIncreaseClicked = false;

    }

    IEnumerator offBsfx()
    {
        yield return new WaitForSeconds(1);
        bombStartFx.SetActive(false);
    }
}
