/*
 * Runs one level: it spawns the selected bomb at bomb1Pos, spawns two more copies from the DUP
 * prefabs 12 and 24 seconds later, and counts the level won when bombsSafeCount reaches 3.
 * FixedUpdate polls static flags such as ThreeBlast1.hasExploded, rotateCollectible.rikaTouched
 * and ads.instance.RAdWatched, and turns them into UI changes and coroutine starts. The game-over
 * restart, the retry during play and the win restart all stop the drop coroutines by name, destroy
 * every object tagged Bomb1, clear the shared flags and run WaitToDropBombGO again. The pause,
 * hint and reward screens slow time almost to zero for a real-time countdown, then set timeScale
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThreeBM1 : MonoBehaviour
{
    public BoxCollider bc;
    public BoxCollider washingbc;

    /// <summary>
    /// Nothing in this class sets this to true, so the spawn blocks guarded by !Iscreated1 run
    /// whenever a drop coroutine reaches them.
    /// </summary>
    bool Iscreated1;

    public static bool Onebombsafe;
    public GameObject waveFX;
    public GameObject won;

    [Header("SFX")]
    public AudioSource HrespawnSFX;

    [Header("Bombs")]
    public GameObject freeBomb;
    public GameObject freeBomb2;
    /// <summary>
    /// One of these is spawned per drop. The drop coroutines pick the first one whose "...selected"
    /// PlayerPrefs key equals 1, and freeBomb or freeBombDUP is the fallback when no key is set.
    /// </summary>
    public GameObject blueBomb, redBomb, yellowBomb, singleTNTbomb, doubleTNTbomb, watermelonBomb;
    public Transform bomb1Pos;
    /// <summary>
    /// These hold the latest instance of each type. Cleanup does not use them; it finds bombs by
    /// the Bomb1 tag.
    /// </summary>
    GameObject freeBombClone, freeBomb2Clone, blueBombClone, redBombClone, yellowBombClone, singleTNTBombClone, doubleTNTBombClone, waterMelonbombClone;

    [Header("TIMER")]
    public int delay;
    public int delayBlue;
    public int realTime;
    public int DrealTime;
    public int adwatchNtimer;
    /// <summary>
    /// This class only reads it. At 5 or below the red alert shows, and when it exactly equals
    /// delay the display returns to black.
    /// </summary>
    public static float countdown;

    /// <summary>
    /// Set in Awake to this component, so any script can reach the level manager through the class.
    /// </summary>
    public static ThreeBM1 instance;

    public Image imgBlack;
    public Image imgRed;
    public Animator anim;
    [Header("BombStartFx")]
    public GameObject bombStartFx;
    [Header("UI")]

    public GameObject pauseMenu;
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
    /// Reset to 0 in Awake and on every restart. FixedUpdate treats exactly 3 as the win, and
    /// nothing in this class increments it.
    /// </summary>
    public int bombsSafeCount;

    [Header("Dup bombs")]
    public GameObject freeBombDUP;
    public GameObject freeBomb2DUP;
    public GameObject blueBombDUP, redBombDUP, yellowBombDUP, singleTNTbombDUP, doubleTNTbombDUP, watermelonBombDUP;
    GameObject freeBombCloneDUP, freeBomb2CloneDUP, blueBombCloneDUP, redBombCloneDUP, yellowBombCloneDUP, singleTNTBombCloneDUP, doubleTNTBombCloneDUP, waterMelonbombCloneDUP;

    public GameObject adWarning;

    public GameObject pauseMenuB;
    public GameObject AdB;
    public GameObject retryB;

    /// <summary>
    /// Build index that NextLevel loads after a five-second wait.
    /// </summary>
    public int LeveltoLoad;

    public GameObject hintMenu;
    public GameObject showBluePrintIMG;

    public GameObject timerIncreasedPanel;

    /// <summary>
    /// These record which reward the next rewarded video is for. showBluePrint and IncreaseTime
    /// each set one flag and clear the other, and FixedUpdate clears the chosen flag when it grants
    /// the reward after RAdWatched turns true.
    /// </summary>
    public static bool bPrintClicked;
    public static bool timeIncreaseClicked;

    [Header("SFX")]
    public AudioSource rikaSFX;
    public AudioSource uiSfx;

    [Header("Lbar")]
    public GameObject loadingBar;
    public Slider slider;
    private bool loadingDone = false;
    private AsyncOperation operation;

    public GameObject timert;

    /// <summary>
    /// Build index that Mainmenu loads.
    /// </summary>
    public int mainmenuScene;

    public GameObject Ready;

    public washing_touch wc;

    /// <summary>
    /// Active while input is blocked: pause, hint menu, game over and win. The resume and restart
    /// paths turn it off.
    /// </summary>
    public GameObject touchDisabler;

    private bool timeSucess;
    /// <summary>
    /// Holds whether blastedTimes was 4 on the previous fixed step, so the warning starts only on
    /// the step where the count becomes 4 and not on every later step.
    /// </summary>
    bool adWarned;
    public ratingManagerlvl11 rm;

    /// <summary>
    /// Starts the 1.8-second UI bar timer, applies the saved master volume and hides the three
    /// rating panels so a fresh level shows none of them.
    /// </summary>
    void Awake()
    {
        instance = this;
        AudioListener.volume = 1;
        StartCoroutine("WaitToShowUI");
        // PlayerPrefs.GetFloat returns 0 for a missing key, so with no saved masterVolume the
        // listener starts at volume 0.
        AudioListener.volume = PlayerPrefs.GetFloat("masterVolume");
        bombsSafeCount = 0;
        rm.awesomePanel.SetActive(false);
        rm.welldonePanel.SetActive(false);
        rm.nicePanel.SetActive(false);
    }

    /// <summary>
    /// Shows the hint that matches the saved bomb selection, loads the collectible count and starts
    /// the first drop. Unlike WaitToDropBombGO, it only switches hints on and never off.
    /// </summary>
    void Start()
    {
        noaccess.noAcess = false;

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
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            timert.SetActive(false);
            // For the watermelon bomb the timer display is hidden and delay takes the fixed value
            // 5000. WaitToDropBombGO repeats this on every restart.
            delay = 5000;
        }

        // The saved RikaSaved count becomes the live shared count and is shown with a leading
        // space.
        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikaC.text = " " + rotateCollectible.rikasCollected;
        StartCoroutine("WaitToDropBomb", 1);
    }

    /// <summary>
    /// Runs every physics step and reacts to flags rather than being called, so each block here
    /// fires on every step for as long as its condition holds.
    /// </summary>
    void FixedUpdate()
    {
        // Example: countdown 4 turns the red alert on. Countdown 10 with delay 10 turns it back to
        // black. Between 5 and delay neither branch fires, so the images keep their last state.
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

        // On an explosion it hides the start effect, enables the sounds, clears ThreeBomb1's
        // onGround, hides every in-play button and panel, stops the follow-up drops and shows game
        // over one second later through waitGO.
        if (ThreeBlast1.hasExploded)
        {       
            bombStartFx.SetActive(false);
            HrespawnSFX.enabled = true;
            ThreeBlast1.blastSound = true;
            GetComponent<AudioSource>().enabled = true;
            ThreeBomb1.instance.onGround = false;
            StartCoroutine("waitGO", 1);
            pauseMenuB.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            hintMenu.SetActive(false);
            timerIncreasedPanel.SetActive(false);
            StopCoroutine("WaitToDropBombGO");
            StopCoroutine("WaitToDropBomb2");
            StopCoroutine("WaitToDropBomb3");
        }

        // offRikaSFX clears rikaTouched right away, so each touch starts the sound once, and the
        // sound is switched off a second later.
        if (rotateCollectible.rikaTouched)
        {
            rikaSFX.enabled = true;
            StartCoroutine("offRikaSFX");
        }

        // Three safe bombs stop the drops that have not spawned yet, show the win effects and
        // block touch.
        if (bombsSafeCount==3)
        {
            StopCoroutine("WaitToDropBomb");
            StopCoroutine("WaitToDropBomb2");
            StopCoroutine("WaitToDropBomb3");
            waveFX.SetActive(true);
            blast.blastSound = true;
            won.SetActive(true);
            touchDisabler.SetActive(true);
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);

            // Progress is reported only for a signed-in local user, and the callback ignores the
            // result.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {
                });

            }
        }

        // blastedTimes goes up only in RetryCase, the retry during play; the restarts after game
        // over or a win leave it. It shows once when the count reaches 4; players with removeads
        // set to 1 never see it.
        if (Ads_Punish.blastedTimes == 4 && PlayerPrefs.GetInt("removeads") != 1 && !adWarned)
        {
            adWarning.SetActive(true);
            StartCoroutine("hideAdWarning");
        }
        // Example: blastedTimes goes from 3 to 4 while adWarned is false, so the warning shows;
        // adWarned then becomes true and later steps skip it. A fifth retry makes adWarned false
        // again.
        adWarned = Ads_Punish.blastedTimes == 4;

        // The click is cleared as the reward starts, so later fixed steps start no second copy.
        if (ads.instance.RAdWatched && bPrintClicked)
        {
            bPrintClicked = false;
            StartCoroutine(hintpause(1));
        }

        if (ads.instance.RAdWatched && timeIncreaseClicked)
        {
            timeIncreaseClicked = false;
            StartCoroutine(hintTimerpause(1));
        }

    }

    /// <summary>
    /// Keeps the game nearly frozen for one real second. It measures with realtimeSinceStartup
    /// because scaled time barely moves at 0.00001. It then hides the hint menu, clears RAdWatched
    /// so the reward is not granted again, and shows the blueprint image.
    /// </summary>
    IEnumerator hintpause(int p)
    {
        Time.timeScale = .00001f;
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
    /// Another real second of near-freeze, then a full stop. Time stays at 0 until closeBP or
    /// closeTimerSucess set it back to 1.
    /// </summary>
    IEnumerator hintpausewait(int p)
    {
        Time.timeScale = .00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Time.timeScale = 0;
    }

    /// <summary>
    /// Grants the extra-time reward. delay gets +3 now, and timeSucess carries the same +3 into the
    /// next WaitToDropBombGO after delay is reset from realTime or delayBlue.
    /// </summary>
    IEnumerator hintTimerpause(int p)
    {
        Time.timeScale = .00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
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

    /// <summary>
    /// WaitForSeconds counts scaled time, so while timeScale is 0 the game-over panel waits until
    /// time runs again.
    /// </summary>
    IEnumerator waitGO()
    {
        yield return new WaitForSeconds(1f);
        
        GOver.SetActive(true);
        touchDisabler.SetActive(true);
    }

    /// <summary>
    /// Restart from the game-over panel. It stops the pending game-over and drop coroutines,
    /// removes every Bomb1 object, restores the buttons and colliders, clears the explosion and
    /// case flags shared with other scripts, and starts WaitToDropBombGO. It is the only restart
    /// path that sets case_touch11.caseTouched to true.
    /// </summary>
    public void startAfterGOver()
    {
        wc.enabled = true;
        StopCoroutine("waitGO");
        StopCoroutine("WaitToDropBombGO");
        StopCoroutine("WaitToDropBomb2");
        StopCoroutine("WaitToDropBomb3");
        // Destroy is deferred to the end of the frame. The WaitForSeconds(0f) in WaitToDropBombGO
        // pushes the new spawn to a later frame.
        GameObject[] gameObjcts = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject Hbomb1 in gameObjcts)
        {
            Destroy(Hbomb1);
        }
        bombsSafeCount = 0;
        GOver.SetActive(false);
        touchDisabler.SetActive(false);
        pauseMenuB.SetActive(true);
        AdB.SetActive(true);
        retryB.SetActive(true);
        bc.enabled = true;
        washingbc.enabled = true;
        case_touch11.instance.enabled = true;
        // ThreeBlast1.hasExploded must be false before the next fixed step. Otherwise FixedUpdate
        // hides the buttons again and schedules another game over.
        ThreeBlast1.hasExploded = false;
        ThreeBlast2.hasExploded = false;
        ThreeBlast3.hasExploded = false;
        case_touch11.caseTouched = true;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        noaccess.noAcess = false;
        StartCoroutine("WaitToDropBombGO", 1);
    }

    /// <summary>
    /// Hides the start effect two seconds after a first-drop spawn.
    /// </summary>
    IEnumerator waitfx()
    {
        yield return new WaitForSeconds(2f);
        bombStartFx.SetActive(false);
    }
    IEnumerator offRikaSFX()
    {
        rotateCollectible.rikaTouched = false;
        yield return new WaitForSeconds(1f);
        rikaSFX.enabled = false;
    }

    /// <summary>
    /// First drop after the level loads. It waits 1.5 seconds, spawns the selected bomb, then
    /// starts both follow-up drops, so their 12 and 24 seconds count from this spawn. For the blue
    /// bomb, delay gains 3 here without being reset first.
    /// </summary>
    public IEnumerator WaitToDropBomb()
    {
        ThreeBlast1.hasExploded = false;
        // offBsfx fires one second from now, before the spawn below turns the effect back on at
        // 1.5 seconds.
        StartCoroutine("offBsfx");
       
        if (!Iscreated1)
        {
            yield return new WaitForSeconds(1.5f);

            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;
            // The chain takes the first key equal to 1, so when several keys are 1 the earlier
            // type wins. With none set, the plain freeBomb spawns.
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                blueBombClone = Instantiate(blueBomb, bomb1Pos.position, bomb1Pos.rotation);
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
            StartCoroutine("waitfx");
            

            StartCoroutine("WaitToDropBomb2");
            StartCoroutine("WaitToDropBomb3");
        }
    }

    /// <summary>
    /// Restart version of the first drop. It switches each hint on or off, sets the timer display
    /// and rebuilds delay from the saved selection, then spawns one frame later with no 1.5-second
    /// wait and starts the same two follow-up drops.
    /// </summary>
    IEnumerator WaitToDropBombGO()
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
            // Resets delay to its base each restart so bonuses from the previous round do not pile
            // up. This must run before the blue override and the timeSucess bonus below.
            delay = realTime;
        }

        // Replaces delay entirely, so for the blue bomb the realTime and watermelon values above
        // do not apply. The bonus below still counts.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            delay = delayBlue;
        }
        // Example: realTime 10 with the reward earned in the previous round gives delay 10, then
        // 13. For blue with delayBlue 12, delay goes 10, then 12, then 15.
        if (timeSucess)
        {
            delay += 3;
            timeSucess = false;
        }

        if (PlayerPrefs.GetInt("yellowBombselected") != 1)
        {
            rotateCollectible.rikasCollected = rotateCollectible.rikasCollected;
        }

        PlayerPrefs.Save();

        ThreeBlast1.hasExploded = false;
        StartCoroutine("offBsfx");
      
        if (!Iscreated1)
        {
            // A zero-second wait still suspends the coroutine until the next frame.
            yield return new WaitForSeconds(0f);

            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;
            // Same selection chain as WaitToDropBomb, but the blue branch adds nothing here
            // because delayBlue has already been applied above.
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
            

            StartCoroutine("WaitToDropBomb2");
            StartCoroutine("WaitToDropBomb3");
        }
    }

    /// <summary>
    /// Spawns the second bomb from the DUP prefab 12 scaled seconds after it starts. Pausing with
    /// timeScale 0 stretches that wait. Explosions and restarts stop it by name, which cancels a
    /// bomb that has not spawned yet.
    /// </summary>
    IEnumerator WaitToDropBomb2()
    {
        StartCoroutine("offBsfx");
        yield return new WaitForSeconds(12f);
        bombStartFx.SetActive(true);
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            blueBombCloneDUP = Instantiate(blueBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            redBombCloneDUP = Instantiate(redBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("yellowBombselected") == 1)
        {
            yellowBombClone = Instantiate(yellowBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("freeBomb2selected") == 1)
        {
            freeBomb2CloneDUP = Instantiate(freeBomb2DUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singleTNTBombCloneDUP = Instantiate(singleTNTbombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doubleTNTBombCloneDUP = Instantiate(doubleTNTbombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            waterMelonbombCloneDUP = Instantiate(watermelonBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else
        {
            freeBombCloneDUP = Instantiate(freeBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
    }

    /// <summary>
    /// Spawns the third bomb at 24 seconds. It starts together with WaitToDropBomb2, so the two
    /// follow-ups land 12 seconds apart.
    /// </summary>
    IEnumerator WaitToDropBomb3()
    {
        StartCoroutine("offBsfx");
        yield return new WaitForSeconds(24f);
        bombStartFx.SetActive(true);
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            blueBombCloneDUP = Instantiate(blueBombDUP, bomb1Pos.position, bomb1Pos.rotation);
            // For the blue bomb, delay gains another 3 when this third bomb spawns.
            delay += 3;
        }
        else if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            redBombCloneDUP = Instantiate(redBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("freeBomb2selected") == 1)
        {
            freeBomb2CloneDUP = Instantiate(freeBomb2DUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("yellowBombselected") == 1)
        {
            yellowBombClone = Instantiate(yellowBomb, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singleTNTBombCloneDUP = Instantiate(singleTNTbombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doubleTNTBombCloneDUP = Instantiate(doubleTNTbombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            waterMelonbombCloneDUP = Instantiate(watermelonBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
        else
        {
            freeBombCloneDUP = Instantiate(freeBombDUP, bomb1Pos.position, bomb1Pos.rotation);
        }
    }
    /// <summary>
    /// Shows the UI bar 1.8 scaled seconds after Awake.
    /// </summary>
    IEnumerator WaitToShowUI()
    {
        yield return new WaitForSeconds(1.8f);
        uiBar.SetActive(true);
    }
    /// <summary>
    /// Keeps the ad warning up for five scaled seconds.
    /// </summary>
    IEnumerator hideAdWarning()
    {
        yield return new WaitForSeconds(5f);
        adWarning.SetActive(false);

    }

    /// <summary>
    /// Starts a rewarded video without touching the click flags. If neither bPrintClicked nor
    /// timeIncreaseClicked is set, FixedUpdate grants nothing for this video.
    /// </summary>
    public void showRewarded()
    {
        ads.instance.ShowRewardBasedVideo();
    }

    /// <summary>
    /// Stops scaled time outright, hides the in-play buttons and blocks touch until Unpause's
    /// countdown restores them.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        uiSfx.enabled=true;
        pauseMenuB.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        touchDisabler.SetActive(true);
    }

    /// <summary>
    /// Shows the Ready prompt, hides the pause menu and resumes after the three-second countdown.
    /// </summary>
    public void Unpause()
    {
        Ready.SetActive(true);
        StartCoroutine(Pause(3));
        pauseMenu.SetActive(false);
       
    }

    /// <summary>
    /// This overload takes an int and is distinct from the public Pause(). It waits three real
    /// seconds at timeScale 0.00001, then restores normal time, the buttons and touch.
    /// </summary>
    IEnumerator Pause(int p)
    {
        Time.timeScale = .00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Time.timeScale = 1;

        Ready.SetActive(false);
        uiSfx.enabled = false;
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
    }

    /// <summary>
    /// Changes only the listener volume. The saved masterVolume stays as it is, so the next Awake
    /// applies the saved value again.
    /// </summary>
    public void Mute()
    {
        AudioListener.volume = 0;
        unmute.SetActive(true);
    }

    public void unMute()
    {
        AudioListener.volume = 1;
        unmute.SetActive(false);
    }

    /// <summary>
    /// Retry during play. It does the same stop, cleanup and flag reset as WINRetryCase, but also
    /// increments blastedTimes and leaves touchDisabler as it is.
    /// </summary>
    public void RetryCase()
    {
        wc.enabled = true;
        StopCoroutine("WaitToDropBombGO");
        StopCoroutine("WaitToDropBomb2");
        StopCoroutine("WaitToDropBomb3");
        Ads_Punish.blastedTimes++;
        GameObject[] gameObjcts = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject Hbomb1 in gameObjcts)
        {
            Destroy(Hbomb1);
        }
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch11.instance.enabled = true;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        ratingManagerlvl11.instance.welldonePanel.SetActive(false);
        ratingManagerlvl11.instance.awesomePanel.SetActive(false);
        ratingManagerlvl11.instance.nicePanel.SetActive(false);
        noaccess.noAcess = false;
        bombsSafeCount = 0;
        won.SetActive(false);
        bc.enabled = true;
        washingbc.enabled = true;
        ThreeBlast1.hasExploded = false;
        ThreeBlast2.hasExploded = false;
        ThreeBlast3.hasExploded = false;
        StartCoroutine("WaitToDropBombGO", 1);
    }

    /// <summary>
    /// Restart from the win screen. It also turns touchDisabler off, which the win block in
    /// FixedUpdate had turned on.
    /// </summary>
    public void WINRetryCase()
    {
        wc.enabled = true;
        StopCoroutine("WaitToDropBombGO");
        StopCoroutine("WaitToDropBomb2");
        StopCoroutine("WaitToDropBomb3");

        GameObject[] gameObjcts = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject Hbomb1 in gameObjcts)
        {
            Destroy(Hbomb1);
        }
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch11.instance.enabled = true;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        ratingManagerlvl11.instance.welldonePanel.SetActive(false);
        ratingManagerlvl11.instance.awesomePanel.SetActive(false);
        ratingManagerlvl11.instance.nicePanel.SetActive(false);
        noaccess.noAcess = false;
        // This must fall below 3 before the next fixed step, or the win block runs again and hides
        // the buttons shown above.
        bombsSafeCount = 0;
        won.SetActive(false);
        touchDisabler.SetActive(false);
        bc.enabled = true;
        washingbc.enabled = true;
        ThreeBlast1.hasExploded = false;
        ThreeBlast2.hasExploded = false;
        ThreeBlast3.hasExploded = false;
        StartCoroutine("WaitToDropBombGO", 1);
    }

    /// <summary>
    /// timeScale is global and carries over between scenes, so it is set back to 1 before leaving.
    /// Otherwise the next scene could start frozen.
    /// </summary>
    public void Mainmenu()
    {
        Time.timeScale = 1;
        StartCoroutine(MM(mainmenuScene));
    }

    IEnumerator MM(int mainmenuScene)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(0f);


        operation = SceneManager.LoadSceneAsync(mainmenuScene);

        while (!operation.isDone)
        {
            // An async load reports at most 0.9 until the scene activates, so dividing by 0.9 maps
            // progress to 0 to 1. For example, 0.45 shows 0.5 on the slider.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;

            loadingDone = true;
            yield return null;
        }


    }
    /// <summary>
    /// Clears the case flags of three checker classes, then loads LeveltoLoad through loadLvl.
    /// </summary>
    public void NextLevel()
    {
        caseCheckGarage.Casebombsucess = false;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        StartCoroutine(loadLvl(LeveltoLoad));
    }

    /// <summary>
    /// Shows the loading bar for five scaled seconds before the load starts, then drives the slider
    /// the same way MM does.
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
    /// Opens the hint menu with time fully stopped and touch blocked.
    /// </summary>
    public void showHINTMenu()
    {
        uiSfx.enabled = true;
        hintMenu.SetActive(true);
        pauseMenuB.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        Time.timeScale = 0;
        touchDisabler.SetActive(true);
    }

    /// <summary>
    /// Closes the hint menu and resumes time at once, with no Ready countdown.
    /// </summary>
    public void CloseHintMenu()
    {
        uiSfx.enabled = false;
        hintMenu.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        Time.timeScale = 1;
        touchDisabler.SetActive(false);
    }

    /// <summary>
    /// Marks the request as the blueprint reward before the video starts. FixedUpdate grants it
    /// once RAdWatched turns true.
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

    /// <summary>
    /// Hides the blueprint and starts the Ready countdown that resumes play.
    /// </summary>
    public void CloseBP()
    {
        showBluePrintIMG.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeBP(3));
    }

    /// <summary>
    /// Resumes after the blueprint with a 3-second real-time countdown, then turns touch back on.
    /// </summary>
    IEnumerator closeBP(int p)
    {
        Time.timeScale = .00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Time.timeScale = 1;

        Ready.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
        bPrintClicked = false;

    }

    /// <summary>
    /// Hides the extra-time panel and starts the Ready countdown that resumes play.
    /// </summary>
    public void CloseTimerSucess()
    {
       timerIncreasedPanel.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeTimerSucess(3));
    }

    /// <summary>
    /// Same countdown as closeBP.
    /// </summary>
    IEnumerator closeTimerSucess(int p)
    {
        Time.timeScale = .00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 3;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Time.timeScale = 1;

        Ready.SetActive(false);
        pauseMenuB.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        touchDisabler.SetActive(false);
        timeIncreaseClicked = false;

    }
    /// <summary>
    /// Every drop coroutine starts this at its own start, so it hides the start effect one second
    /// in, before any of their spawns.
    /// </summary>
    IEnumerator offBsfx()
    {
        yield return new WaitForSeconds(1f);
        bombStartFx.SetActive(false);

    }
}
