/*
 * Runs one level in which two bombs are dropped one after the other. The level is won once
 * bombsSafeCount reaches 2 and lost when either blast script sets its static hasExploded.
 * WaitToDropBomb reads the bomb type chosen in PlayerPrefs, sets delay and spawns the first bomb,
 * then starts WaitToDropBomb2, which spawns a matching second bomb 16 seconds later. FixedUpdate
 * polls static flags of this and other scripts each physics step to show game over, the win
 * screen, the ad warning or the reward for a watched ad. The retry methods destroy every
 * Bomb1-tagged object, clear those flags and drop again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class lvl9 : MonoBehaviour
{
    /// <summary>
    /// Guards the spawn in WaitToDropBomb. It is only ever assigned false, so the guard passes on
    /// every run.
    /// </summary>
    private bool Iscreated1;

    public static bool Onebombsafe;
    public GameObject won;

    [Header("SFX")]
    public AudioSource HrespawnSFX;
    [Header("Bombs")]
    public GameObject freeBomb;
    public GameObject freeBomb2;
    public GameObject blueBomb;
    public GameObject redBomb;
    public GameObject yellowBomb;
    public GameObject singleTNTbomb;
    public GameObject doubleTNTbomb;
    public GameObject watermelonBomb;
    public Transform bomb1Pos;
    public Transform bomb2Pos;
    private GameObject freeBombClone;
    private GameObject freeBomb2Clone;
    private GameObject blueBombClone;
    private GameObject redBombClone;
    private GameObject yellowBombClone;
    private GameObject singleTNTBombClone;
    private GameObject doubleTNTBombClone;
    private GameObject waterMelonbombClone;
    [Header("TIMER")]
    public int delay;
    public int delayBlue;
    public int realTime;
    public int DrealTime;
    public int adwatchNtimer;
    /// <summary>
    /// Static, so both blast scripts can read it; each explodes its bomb once it is 0 or below.
    /// Awake sets it from delay or delayBlue.
    /// </summary>
    public static float countdown;
    public static lvl9 instance;
    public Image imgBlack;
    public Image imgRed;
    public Animator anim;
    [Header("BombStartFx")]
    public GameObject bombStartFx;
    public GameObject bombStartFx1;
    [Header("UI")]
    public GameObject pauseMenuB;
    public GameObject pauseMenu;
    public GameObject retryB;
    public GameObject AdB;
    public GameObject unmute;
    public GameObject GOver;
    public bool bombOneSafe;
    public GameObject uiBar;
    public Text rikaC;
    public GameObject singlewayHINT;
    public GameObject doublewayHINT;
    public GameObject exitHINT;
    public bool win1;
    /// <summary>
    /// Static; set once bombsSafeCount reaches 2, and read by both blast scripts to skip the
    /// timeout explosion.
    /// </summary>
    public static bool twoBombsSafe;
    /// <summary>
    /// Reaching exactly 2 wins the level; every retry path sets it back to 0.
    /// </summary>
    public int bombsSafeCount;
    [Header("Dup bombs")]

    public GameObject freeBombDUP;
    public GameObject freeBomb2DUP;
    public GameObject blueBombDUP;
    public GameObject redBombDUP;
    public GameObject yellowBombDUP;
    public GameObject singleTNTbombDUP;
    public GameObject doubleTNTbombDUP;
    public GameObject watermelonBombDUP;
    private GameObject freeBombCloneDUP;
    private GameObject freeBomb2CloneDUP;
    private GameObject blueBombCloneDUP;
    private GameObject redBombCloneDUP;
    private GameObject yellowBombCloneDUP;
    private GameObject singleTNTBombCloneDUP;
    private GameObject doubleTNTBombCloneDUP;
    private GameObject waterMelonbombCloneDUP;
    public GameObject adWarning;
    public int LeveltoLoad;
    public GameObject hintMenu;
    public GameObject showBluePrintIMG;
    public GameObject timerIncreasedPanel;
    /// <summary>
    /// Static flags that record which reward the next watched ad pays for. showBluePrint and
    /// IncreaseTime each set one and clear the other.
    /// </summary>
    public static bool bPrintClicked;
    public static bool timeIncreaseClicked;
    [Header("SFX")]
    public AudioSource rikaSFX;
    public AudioSource uiSfx;

    [Header("Lbar")]
    public GameObject loadingBar;
    public Slider slider;
    private bool loadingDone;
    private AsyncOperation operation;

    void Awake()
    {

        // Set first because both blast scripts read win1 through instance.
        instance = this;
        AudioListener.volume = 1f;
        StartCoroutine("WaitToShowUI");
        // The saved volume replaces the 1 set above. With no saved key, PlayerPrefs.GetFloat
        // returns 0 and the level starts muted.
        AudioListener.volume = PlayerPrefs.GetFloat("masterVolume");

        // A blue bomb starts the countdown from its own delay.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {

            countdown = delayBlue;

        }
        else
        {

            countdown = delay;

        }
        bombsSafeCount = 0;
        rm.awesomePanel.SetActive(false);
        rm.welldonePanel.SetActive(false);
        rm.nicePanel.SetActive(false);
    }
    void Start()
    {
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
        // The watermelon bomb hides the timer display and sets delay to 5000.
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            timert.SetActive(false);
            delay = 5000;

        }


        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikaC.text = " " + rotateCollectible.rikasCollected;

        bombsSafeCount = 0;

        // First drop; later drops come only from the retry methods.
        StartCoroutine("WaitToDropBomb", 1);
    }

    void FixedUpdate()
    {

        // Shows the alert look from 5 down. The black look returns only when the float countdown
        // exactly equals delay. If delay is 5 or less, both tests pass and the black look, set
        // second, wins. With delay 20: at 20 it is black, at 5 or 4.5 it is red.
        if (countdown <= 5)
        {
            imgRed.enabled = true;
            anim.SetBool("alert", true);
            imgBlack.enabled = false;
        }
        if (countdown == delay)
        {
            imgBlack.enabled = true;
            imgRed.enabled = false;
            anim.SetBool("alert", false);
        }

        // This runs on every step while either flag stays set, so a new waitGO is started each
        // step. startAfterGOver stops all of them by name.
        if (lvl9Blast.hasExploded || lvl9Blast1.hasExploded)
        {
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            bombStartFx.SetActive(false);
            HrespawnSFX.enabled = true;
            lvl9Blast.blastSound = true;
            GetComponent<AudioSource>().enabled = true;
            bomb1lvl9.instance.onGround = false;
            StartCoroutine("waitGO", 1);
            hintMenu.SetActive(false);
            timerIncreasedPanel.SetActive(false);
        }

        // offRikaSFX clears rikaTouched before it first yields, so the sound starts once per touch
        // and is switched off a second later.
        if (rotateCollectible.rikaTouched)
        {
            rikaSFX.enabled = true;
            StartCoroutine("offRikaSFX");
        }
        if (!lvl9Blast.hasExploded && !case_touch.caseTouched && caseChecklvl9.Casebombsucess)
        {
            case_touch.instance.enabled = false;
        }
        // Stopping both drop coroutines keeps a pending second bomb from spawning after the win.
        // Like the explosion branch, this repeats on every step while the count stays at 2.
        if (bombsSafeCount == 2)
        {
            twoBombsSafe = true;
            StopCoroutine("WaitToDropBomb");
            StopCoroutine("WaitToDropBomb2");
            blast.blastSound = true;
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            won.SetActive(true);
            touchDisabler.SetActive(true);
        }
        // Shown once when blastedTimes reaches 4 and ads are not removed; hideAdWarning hides it
        // after 5 seconds.
        if (Ads_Punish.blastedTimes == 4 && PlayerPrefs.GetInt("removeads") != 1 && !adWarned)
        {
            adWarning.SetActive(true);
            StartCoroutine("hideAdWarning");
        }
        // adWarned follows whether the count is 4, so the warning shows again only if the count
        // leaves 4 and comes back.
        adWarned = Ads_Punish.blastedTimes == 4;

        // RAdWatched stays true until the coroutine clears it a second later, so the click is
        // cleared here and no second hintpause starts during that second.
        if (ads.instance.RAdWatched && bPrintClicked)
        {
            bPrintClicked = false;
            StartCoroutine(hintpause(1));
        }
        // timer
        if (ads.instance.RAdWatched && timeIncreaseClicked)
        {
            // Same handshake for the extra-time reward: the click flag is cleared at once, so only
            // one hintTimerpause runs.
            timeIncreaseClicked = false;
            StartCoroutine(hintTimerpause(1));
        }
    }
    /// <summary>
    /// Waits one real second with time nearly stopped, since realtimeSinceStartup ignores
    /// timeScale. It then swaps the hint menu for the blueprint image and clears RAdWatched.
    /// hintpausewait then freezes time fully until CloseBP resumes it.
    /// </summary>
    IEnumerator hintpause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1f;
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
    /// After one more real second, sets timeScale to exactly 0. closeBP and closeTimerSucess set it
    /// back to 1.
    /// </summary>
    IEnumerator hintpausewait(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 0f;

    }
    /// <summary>
    /// Extra time is added to delay here and also marked in timeSucess; the next WaitToDropBomb
    /// resets delay, adds the 3 back once and then clears the mark.
    /// </summary>
    IEnumerator hintTimerpause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        timeSucess = true;


        timerIncreasedPanel.SetActive(true);
        ads.instance.RAdWatched = false;
        hintMenu.SetActive(false);
        delay += 3;
        StartCoroutine(hintpausewait(1));

    }
    public GameObject Ready;
    public GameObject touchDisabler;
    /// <summary>
    /// One scaled second after an explosion, shows game over and blocks touch.
    /// </summary>
    IEnumerator waitGO()
    {
        yield return new WaitForSeconds(1f);
        GOver.SetActive(true);
        touchDisabler.SetActive(true);
    }

    /// <summary>
    /// Continues after game over without counting toward blastedTimes. The hasExploded flags must
    /// be cleared, or the explosion branch in FixedUpdate would bring game over back on the next
    /// step. case_touch is turned back on because FixedUpdate may have disabled it.
    /// </summary>
    public void startAfterGOver()
    {
        StopCoroutine("waitGO");
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("WaitToDropBomb2");
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject item in gameObjects)
        {
            Destroy(item);
        }
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        bombsSafeCount = 0;
        twoBombsSafe = false;
        GOver.SetActive(false);
        touchDisabler.SetActive(false);
        caseChecklvl9.Casebombsucess = false;
        case_touch.instance.enabled = true;
        lvl9Blast.hasExploded = false;
        lvl9Blast1.hasExploded = false;
        StartCoroutine("WaitToDropBomb", 1);
    }

    /// <summary>
    /// Each call adds 1 to Ads_Punish.blastedTimes, so starting from 0 the fourth retry brings it
    /// to 4 and FixedUpdate shows the ad warning. This method leaves GOver and touchDisabler as
    /// they are. WINretry differs only in skipping the count and turning touchDisabler off.
    /// </summary>
    public void retry()
    {
        Ads_Punish.blastedTimes += 1;
        transparency.instance.anim.SetBool("Istrans", false);
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("WaitToDropBomb2");

        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject item in gameObjects)
        {
            Destroy(item);
        }
        ratingManagerLvl9.instance.welldonePanel.SetActive(false);
        ratingManagerLvl9.instance.awesomePanel.SetActive(false);
        ratingManagerLvl9.instance.nicePanel.SetActive(false);
        bombsSafeCount = 0;
        twoBombsSafe = false;
        won.SetActive(false);
        caseChecklvl9.Casebombsucess = false;
        case_touch.instance.enabled = true;
        lvl9Blast.hasExploded = false;
        lvl9Blast1.hasExploded = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Replays after a win. The rating panels and won screen are hidden so the next result starts
    /// from a clean screen.
    /// </summary>
    public void WINretry()
    {
        transparency.instance.anim.SetBool("Istrans", false);
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("WaitToDropBomb2");
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject item in gameObjects)
        {
            Destroy(item);
        }
        ratingManagerLvl9.instance.welldonePanel.SetActive(false);
        ratingManagerLvl9.instance.awesomePanel.SetActive(false);
        ratingManagerLvl9.instance.nicePanel.SetActive(false);
        bombsSafeCount = 0;
        twoBombsSafe = false;
        won.SetActive(false);
        touchDisabler.SetActive(false);
        caseChecklvl9.Casebombsucess = false;
        case_touch.instance.enabled = true;
        lvl9Blast.hasExploded = false;
        lvl9Blast1.hasExploded = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    IEnumerator offRikaSFX()
    {
        rotateCollectible.rikaTouched = false;
        yield return new WaitForSeconds(1f);
        rikaSFX.enabled = false;
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);

        sucessIndicator.instance.bomb1sucess = true;
    }
    IEnumerator waitfx()
    {
        yield return new WaitForSeconds(2f);
        bombStartFx.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the level for the current selection before each drop. Hints are shown or hidden so
    /// that a retry reflects a new choice, and then delay is chosen. With realTime 30 and delayBlue
    /// 20, no special bomb gives 30 and blue gives 20. A pending time bonus adds 3 to either,
    /// giving 33 or 23 for this drop.
    /// </summary>
    public IEnumerator WaitToDropBomb()
    {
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
            delay = 5000;

        }
        else
        {
            timert.SetActive(true);
            delay = realTime;
        }


        // Blue overrides both the watermelon value and realTime.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            delay = delayBlue;
        }
        // Applies the bonus earned from an ad after the blue override, so the blue bomb gets it
        // too, on this drop only.
        if (timeSucess)
        {
            delay += 3;
            timeSucess = false;
        }
        if (PlayerPrefs.GetInt("yellowBombselected") != 1)
        {
            rotateCollectible.rikasCollected = rotateCollectible.rikasCollected;
        }
        // Writes PlayerPrefs to disk.
        PlayerPrefs.Save();
        ThreeBlast1.hasExploded = false;
        StartCoroutine("offBsfx");
        if (Iscreated1 == false)
        {

            yield return new WaitForSeconds(0f);
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;
            // The first flag set to 1 wins, in this order: blue, red, yellow, freeBomb2, single
            // TNT, double TNT, watermelon, and otherwise the free bomb. If both red and yellow are
            // set, a red bomb spawns. WaitToDropBomb2 uses the same order, so both bombs match.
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
            StartCoroutine("waitfx");
            // Starts the timer for the second bomb; all the retry paths and the win stop it by
            // name.
            StartCoroutine("WaitToDropBomb2");


        }



    }
    /// <summary>
    /// WaitForSeconds runs on scaled time, so the 16 seconds stretch while the game is paused or
    /// nearly frozen.
    /// </summary>
    IEnumerator WaitToDropBomb2()
    {
        yield return new WaitForSeconds(16);
        bombStartFx1.SetActive(true);
        StartCoroutine("offBsfx");
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            blueBombCloneDUP = Instantiate(blueBombDUP, bomb2Pos.position, bomb2Pos.rotation);
            // A blue pair gets 3 more on delay when the second bomb arrives; the next
            // WaitToDropBomb sets delay afresh.
            delay = delay + 3;
        }

        else if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            redBombCloneDUP = Instantiate(redBombDUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("yellowBombselected") == 1)
        {
            yellowBombCloneDUP = Instantiate(yellowBombDUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("freeBomb2selected") == 1)
        {
            freeBomb2CloneDUP = Instantiate(freeBomb2DUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singleTNTBombCloneDUP = Instantiate(singleTNTbombDUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doubleTNTBombCloneDUP = Instantiate(doubleTNTbombDUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            waterMelonbombCloneDUP = Instantiate(watermelonBombDUP, bomb2Pos.position, bomb2Pos.rotation);
        }
        else
        {
            freeBombCloneDUP = Instantiate(freeBombDUP, bomb2Pos.position, bomb2Pos.rotation);

        }




    }
    IEnumerator WaitToShowUI()
    {
        yield return new WaitForSeconds(1.8f);
        uiBar.SetActive(true);
    }
    IEnumerator hideAdWarning()
    {
        yield return new WaitForSeconds(5f);
        adWarning.SetActive(false);
    }
    public void showRewarded()
    {
        ads.instance.ShowRewardBasedVideo();
    }
    /// <summary>
    /// Freezes time fully and blocks touch. Unpause resumes only after a counted delay.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0f;
        pauseMenu.SetActive(true);
        uiSfx.enabled = true;

        pauseMenuB.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        touchDisabler.SetActive(true);
    }
    public void Unpause()
    {
        Ready.SetActive(true);
        StartCoroutine(Pause(3));
        pauseMenu.SetActive(false);
    }
    /// <summary>
    /// Holds timeScale just above zero and counts 3 real seconds while Ready is shown. It then
    /// restores normal speed, the in-game buttons and touch.
    /// </summary>
    IEnumerator Pause(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1f;
        Ready.SetActive(false);
        uiSfx.enabled = false;
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
    }

    public void Mute()
    {
        AudioListener.volume = 0;
        unmute.SetActive(true);
    }
    /// <summary>
    /// Restores full volume 1, not the masterVolume read in Awake.
    /// </summary>
    public void unMute()
    {
        AudioListener.volume = 1f;
        unmute.SetActive(false);
    }

    public int mainmenuScene;
    /// <summary>
    /// timeScale keeps its value across scene loads, so it is reset here to keep the menu scene
    /// from starting frozen.
    /// </summary>
    public void Mainmenu()
    {
        Time.timeScale = 1f;
        StartCoroutine(MM(mainmenuScene));
    }
    IEnumerator MM(int mainmenuScene)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(0f);
        operation = SceneManager.LoadSceneAsync(mainmenuScene);
        while (!operation.isDone)
        {
            // LoadSceneAsync holds progress at 0.9 until the scene activates, so dividing by 0.9
            // fills the bar. For example, 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }
    }

    /// <summary>
    /// These static flags outlive scene loads, so they are cleared before the next level reads
    /// them.
    /// </summary>
    public void NextLevel()
    {
        caseCheckGarage.Casebombsucess = false;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        StartCoroutine(loadLvl(LeveltoLoad));
    }
    /// <summary>
    /// The 5 second wait uses scaled time, so the load starts only while timeScale is above 0.
    /// </summary>
    IEnumerator loadLvl(int sceneIndex)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(5f);
        operation = SceneManager.LoadSceneAsync(sceneIndex);
        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }
    }
    /// <summary>
    /// Freezes time fully. CloseHintMenu resumes at once, without the 3 second countdown.
    /// </summary>
    public void showHINTMenu()
    {
        uiSfx.enabled = true;
        hintMenu.SetActive(true);
        pauseMenuB.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        Time.timeScale = 0f;
        touchDisabler.SetActive(true);
    }
    public void CloseHintMenu()
    {
        uiSfx.enabled = false;
        hintMenu.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        Time.timeScale = 1f;
        touchDisabler.SetActive(false);
    }
    /// <summary>
    /// The ad only reports RAdWatched; the flag set here tells FixedUpdate which reward to give.
    /// </summary>
    public void showBluePrint()
    {
        bPrintClicked = true;
        timeIncreaseClicked = false;
        ads.instance.ShowRewardBasedVideo();
    }
    public void IncreaseTime()
    {
        timeIncreaseClicked = true;
        bPrintClicked = false;

        ads.instance.ShowRewardBasedVideo();
    }
    public GameObject timert;
    public void CloseBP()
    {
        showBluePrintIMG.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeBP(3));
    }
    /// <summary>
    /// Same 3 second real-time resume as Unpause, then turns touch back on.
    /// </summary>
    IEnumerator closeBP(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1f;
        Ready.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
        bPrintClicked = false;

    }

    public void CloseTimerSucess()
    {
        timerIncreasedPanel.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeTimerSucess(3));
    }
    /// <summary>
    /// Same 3 second real-time resume as closeBP.
    /// </summary>
    IEnumerator closeTimerSucess(int p)
    {
        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 1f;
        Ready.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
        timeIncreaseClicked = false;

    }
    /// <summary>
    /// Hides both start effects one second after each drop.
    /// </summary>
    IEnumerator offBsfx()
    {
        yield return new WaitForSeconds(1f);
        bombStartFx.SetActive(false);
        bombStartFx1.SetActive(false);
    }
    /// <summary>
    /// Set by hintTimerpause and consumed by the next WaitToDropBomb, which adds the 3 once.
    /// </summary>
    private bool timeSucess;
    bool adWarned;
    /// <summary>
    /// Rating manager whose three result panels Awake hides.
    /// </summary>
    public ratingManagerLvl9 rm;
}
