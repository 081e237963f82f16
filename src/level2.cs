/*
 * Runs one bomb-defusal level. It spawns the bomb chosen in PlayerPrefs at a fixed point, checks
 * shared static flags on every fixed step to switch between playing, game-over and won screens,
 * and resets the level for another try. Start and every retry, win-retry and after-game-over
 * handler end by starting a drop coroutine, so each attempt gets a fresh bomb and a freshly
 * computed delay; all but startAfterGOver first destroy every active object tagged Bomb1. The
 * rewarded-ad buttons set bPrintClicked or timeIncreaseClicked, and FixedUpdate combines that flag
 * with the ad's watched flag to grant a blueprint view or extra time. Pausing uses Time.timeScale:
 * menus set it to 0, and resume paths hold a near-zero scale while counting real seconds, then
 * restore 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class level2 : MonoBehaviour
{
    /// <summary>
    /// The shown code only ever assigns false here, so the spawn guards in both drop coroutines
    /// always pass.
    /// </summary>
    bool Iscreated1;

    /// <summary>
    /// Seconds of game time the first drop waits after Start; the wait is scaled, so it stretches
    /// if timeScale is lowered.
    /// </summary>
    public float bombStartDelay;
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
    /// <summary>
    /// Spawn point shared by every bomb prefab, in both position and rotation.
    /// </summary>
    public Transform bomb1Pos;


    /// <summary>
    /// Each field keeps the last spawned instance of its type; the retry handlers remove bombs by
    /// tag, not through these fields.
    /// </summary>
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
    public int adwatchNtimer;
    public int DrealTime;
    /// <summary>
    /// Read here to drive the alert colour but never written in this class; it is compared with
    /// delay, so both use the same units.
    /// </summary>
    public static float countdown;
    public static level2 instance;

    public Image imgBlack;
    public Image imgRed;

    public Animator anim;

    [Header("BombStartFx")]
    public GameObject bombStartFx;

    [Header("UI")]
    public GameObject pauseMenu;
    public GameObject pauseMenuB;
    public GameObject AdB;
    public GameObject retryB;
    public GameObject unmute;
    public GameObject uiBar;
    public Text rikaC;
    public GameObject singlewayHINT;
    public GameObject doublewayHINT;
    public GameObject exitHINT1, exitHINT2;
    public GameObject Gover;



    public bool retryClicked;
    /// <summary>
    /// Build index passed to SceneManager.LoadSceneAsync by NextLevel.
    /// </summary>
    public int LeveltoLoad;
    public setoffHouse tophouse;
    public levelLastTrigger lt;
    [Header("ADS")]
    public GameObject adWarning;
    public GameObject hintMenu;
    public GameObject showBluePrintIMG;
    public GameObject timerIncreasedPanel;
    /// <summary>
    /// Records which rewarded video the player asked for; showBluePrint and IncreaseTime each set
    /// one and clear the other, and FixedUpdate reads them once the ad reports it was watched.
    /// </summary>
    public static bool bPrintClicked;
    public static bool timeIncreaseClicked;


    [Header("SFX")]
    public AudioSource rikaSFX;
    public AudioSource uiSfx;

    
    [Header("Lbar")]
    public GameObject loadingBar;
    public Slider slider;
    bool loadingDone;
    AsyncOperation operation;
    public GameObject timert;
    public GameObject chan;
    public int mainmenuScene;

    [Header("unpause")]
    public GameObject Ready;
    public GameObject touchDisabler;
    /// <summary>
    /// Pending ad bonus, set when the extra-time reward is granted and used up by the next
    /// WaitToDropBomb spawn.
    /// </summary>
    bool timeSucess;
    /// <summary>
    /// Holds the previous fixed step's "blastedTimes is 4" result, so the warning starts only on
    /// the step where the count first becomes 4.
    /// </summary>
    bool adWarned;
    public MeshRenderer mesh;
    public sucessIndicator si;
    public ratingManager rm;

    /// <summary>
    /// Runs before any Start, so instance is set before other scripts reach level2.instance. The
    /// volume is forced to 1 and then replaced by the saved master volume; PlayerPrefs.GetFloat
    /// returns 0 for a missing key, so with no saved masterVolume the level starts silent. The
    /// success flag and the three rating panels are cleared so the level opens unsolved.
    /// </summary>
    void Awake()
    {
        instance = this;
        AudioListener.volume = 1;
        StartCoroutine("WaitToShowUI");
        AudioListener.volume = PlayerPrefs.GetFloat("masterVolume");
        si.bomb1sucess = false;
        rm.awesomePanel.SetActive(false);
        rm.welldonePanel.SetActive(false);
        rm.nicePanel.SetActive(false);

    }
    /// <summary>
    /// Start only turns hints on; WaitToDropBomb later sets each one on or off. The watermelon bomb
    /// hides the timer and gets delay 5000. The saved Rika count is loaded into the shared static
    /// before the label is drawn.
    /// </summary>
    void Start()
    {
        if(PlayerPrefs.GetInt("singleTNTBombselected") == 1)
        {
            singlewayHINT.SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
        {
            doublewayHINT.SetActive(true);
        }
        if (PlayerPrefs.GetInt("redBombselected") == 1)
        {
            exitHINT1.SetActive(true);
            exitHINT2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
        {
            timert.SetActive(false);
            delay = 5000;
        }
        caseCheckGarage.Casebombsucess = false;
        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikaC.text = " " + rotateCollectible.rikasCollected;
        // The argument 1 is not read by the coroutine.
        StartCoroutine("WaitToDropBombAtSTART", 1);


    }
    /// <summary>
    /// Polls static flags set by other scripts once per physics step, so each branch keeps running
    /// on every step until some other code clears its flag.
    /// </summary>
    void FixedUpdate()
    {
        // Example with delay 20: once countdown falls to 5 the red image and alert animation come
        // on, and they go back to black only when countdown exactly equals delay again.
        if (level2.countdown <=5)
        {
        imgRed.enabled = true;
        anim.SetBool("alert", true);
        imgBlack.enabled = false;
        }
        if (level2.countdown == delay)
        {

            imgBlack.enabled = true;
            imgRed.enabled = false;
            anim.SetBool("alert", false);
        }
       
        // Loss: the bomb blew up without a success. The in-game buttons are hidden and waitGO is
        // started by name, which lets the after-game-over handlers stop it with
        // StopCoroutine("waitGO").
        if (blast.hasExploded && !sucessIndicator.instance.bomb1sucess)
        {
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);

            bombStartFx.SetActive(false);
            HrespawnSFX.enabled = true;
            GetComponent<AudioSource>().enabled = true;
            StartCoroutine("waitGO", 1);
            hintMenu.SetActive(false);
            timerIncreasedPanel.SetActive(false);

        }
        // offRikaSFX clears rikaTouched at once, so one touch enables the sound for about a
        // second.
        if (rotateCollectible.rikaTouched)
        {
            rikaSFX.enabled = true;
            StartCoroutine("offRikaSFX");
        }
        // Win: won is shown and touchDisabler is switched on; the WIN retry handlers switch
        // touchDisabler off again.
        if (sucessIndicator.instance.bomb1sucess)
        {
            won.SetActive(true);
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            touchDisabler.SetActive(true);
        }

        // A case level counts as solved when caseCheckGarage reports success while the bomb is
        // intact and caseTouched is false. Disabling case_touch stops its updates until a retry or
        // continue turns it back on.
        if(!blast.hasExploded && !case_touch.caseTouched && caseCheckGarage.Casebombsucess)
        {
          
            sucessIndicator.instance.bomb1sucess = true;
            case_touch.instance.enabled = false;
        }
        // Shown once when the retry count reaches 4, unless ads have been removed; hideAdWarning
        // hides it 5 seconds later.
        if(Ads_Punish.blastedTimes == 4 && PlayerPrefs.GetInt("removeads") != 1 && !adWarned)
        {
            adWarning.SetActive(true);
            StartCoroutine("hideAdWarning");
        }
        adWarned = Ads_Punish.blastedTimes == 4;
        // Both reward branches wait for ads.instance.RAdWatched; since each button clears the
        // other's flag, only the reward matching the last button pressed is granted.
        if (ads.instance.RAdWatched && bPrintClicked)
        {
			// hintpause clears RAdWatched only after its one second real-time wait, so the click
			// is cleared here and later fixed steps, in this frame too, start no second copy.
			bPrintClicked = false;
			StartCoroutine(hintpause(1));
        }
        if (ads.instance.RAdWatched && timeIncreaseClicked)
        {
           
			// Cleared as in the blueprint branch, so the extra time is given once.
			timeIncreaseClicked = false;
			StartCoroutine(hintTimerpause(1));
		}
        
	}
	/// <summary>
	/// A timeScale of 0.00001 keeps game time almost still while the loop counts real seconds
	/// through Time.realtimeSinceStartup, which timeScale does not affect; yield return 0 resumes
	/// it every frame either way. After one real second the blueprint image replaces the hint menu,
	/// and hintpausewait then freezes the game until CloseBP.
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
    /// Holds near-zero speed for one more real second, then sets timeScale to 0, leaving the game
    /// stopped until a close button's coroutine restores 1. Example: a reward seen at real second
    /// 10 shows its panel at 11 and fully freezes the game at 12.
    /// </summary>
    IEnumerator hintpausewait(int p)
    {

        Time.timeScale = 0.00001f;
        float pauseEndTime = Time.realtimeSinceStartup + 1;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        Time.timeScale = 0f;
        
    }
    /// <summary>
    /// Waits one real second like hintpause, then grants the extra-time reward and freezes the game
    /// through hintpausewait until CloseTimerSucess runs.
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
        // timeIncreaseClicked is set again after the reward; the branch in FixedUpdate stays off
        // because RAdWatched is now false.
        timeIncreaseClicked = true;
        hintMenu.SetActive(false);
        // Adds 3 to the live delay now; timeSucess makes WaitToDropBomb add another 3 on the next
        // drop, after delay has been reset from realTime or delayBlue.
        delay += 3;
		StartCoroutine(hintpausewait(1));
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the game-over panel appears one game second after the
    /// blast, or later if the game is slowed.
    /// </summary>
    IEnumerator waitGO()
    {
        yield return new WaitForSeconds(1);
        touchDisabler.SetActive(true);
        Gover.SetActive(true);
    }
    /// <summary>
    /// Continue after game over: stops the pending waitGO, resets both blast flags so FixedUpdate
    /// stops taking the level as lost, restores the buttons and drops a new bomb. Unlike the
    /// variants below, it leaves existing Bomb1 objects in place and does not stop a running drop.
    /// </summary>
    public void startAfterGOver()
    {
        StopCoroutine("waitGO");
        blast.hasExploded = false;
        blastIce.hasExploded = false;
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        noaccess.noAcess = false;
        Gover.SetActive(false);
        touchDisabler.SetActive(false);
        StartCoroutine("WaitToDropBomb", 1);

    }
    /// <summary>
    /// Like startAfterGOver, but first stops any pending drop and destroys every active Bomb1
    /// object, then re-enables case_touch, which the case-success branch of FixedUpdate disables.
    /// </summary>
    public void startAfterGOverCase()
    {
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch.instance.enabled = true;
        noaccess.noAcess = false;
        Gover.SetActive(false);
        blast.hasExploded = false;
        blastIce.hasExploded = false;
        touchDisabler.SetActive(false);
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Also hides won and brings back tophouse's top house and the mesh renderer before the new
    /// drop.
    /// </summary>
    public void startAfterGOverDoubleGarage()
    {
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        won.SetActive(false);
        tophouse.topHouse.SetActive(true);
        mesh.enabled = true;
        case_touch.instance.enabled = true;
        noaccess.noAcess = false;
        Gover.SetActive(false);
        blast.hasExploded = false;
        blastIce.hasExploded = false;
        touchDisabler.SetActive(false);
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Returns the chimney to its unlit state (chimneyON false, fire hidden, fLight shown) and
    /// stops bomb1Ice movement before resetting both blast flags.
    /// </summary>
    public void startAfterGOverICEBOMB()
    {
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        fireChimney.instance.chimneyON = false;
        fireChimney.instance.enabled = true;
        bomb1Ice.instance.isMoving = false;
        fireChimney.instance.fire.SetActive(false);
        fireChimney.instance.fLight.SetActive(true);
        noaccess.noAcess = false;
        Gover.SetActive(false);
        blast.hasExploded = false;
        blastIce.hasExploded = false;
        touchDisabler.SetActive(false);
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Resets lvl14BCount.bCount to 0, shows lt's top house again and sets its "cam" animator bool
    /// to false; only blast.hasExploded is reset here, and blastIce is left as it is.
    /// </summary>
    public void startAfterGOverLvlLast()
    {
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");
        chan.SetActive(true);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        lvl14BCount.bCount = 0;
        lt.topHouse.SetActive(true); 
        lt.anim.SetBool("cam", false);
        Gover.SetActive(false);
        blast.hasExploded = false;
        touchDisabler.SetActive(false);
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Sets the success flag half a game second after it starts; FixedUpdate's win branch then
    /// reacts on its next fixed step.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        sucessIndicator.instance.bomb1sucess = true;

    }
    /// <summary>
    /// Clearing rikaTouched before the wait stops FixedUpdate from starting another copy on each
    /// step of that second.
    /// </summary>
    IEnumerator offRikaSFX()
    {
        rotateCollectible.rikaTouched = false;
        yield return new WaitForSeconds(1);
        rikaSFX.enabled = false;
    }

  
  
    /// <summary>
    /// First drop of the level. The blast flag is a static that outlives a scene load, so it is
    /// cleared at once to keep the loss branch from firing during bombStartDelay.
    /// </summary>
    IEnumerator WaitToDropBombAtSTART()
    {
        blast.hasExploded = false;
        if (!Iscreated1)
            {
                yield return new WaitForSeconds(bombStartDelay);
                bombStartFx.SetActive(true);
                HrespawnSFX.enabled = false;
                            Iscreated1 = false;
            // Exactly one prefab is spawned: the first saved selection flag equal to 1 wins, in
            // the order blue, red, yellow, freeBomb2, single TNT, double TNT, watermelon, and
            // freeBomb is used when none is set. Only blue changes delay here. Example: with blue
            // and red both 1, only the blue bomb appears and delay becomes delayBlue.
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                blueBombClone = Instantiate(blueBomb, bomb1Pos.position, bomb1Pos.rotation);
                delay = delayBlue;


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
    /// Drop used by every retry and continue path. Unlike Start it sets each hint on or off, so
    /// hints left from an earlier selection are hidden.
    /// </summary>
    IEnumerator WaitToDropBomb()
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
            exitHINT1.SetActive(true);
            exitHINT2.SetActive(true);
        }
        else
        {
            exitHINT1.SetActive(false);
            exitHINT2.SetActive(false);
        }
        // Delay is rebuilt from scratch on each drop: 5000 with the timer hidden for the
        // watermelon, otherwise realTime with the timer shown. This also throws away any earlier
        // +3 added to the live delay.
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
        // Blue overrides every earlier delay choice, the watermelon 5000 included; the bonus
        // comes after the spawn below, so the blue bomb gets its 3 seconds too.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            delay = delayBlue;
        }
        if (PlayerPrefs.GetInt("yellowBombselected") == 1)
        {

        }
        else
        {
            rotateCollectible.rikasCollected = rotateCollectible.rikasCollected;
        }
        // PlayerPrefs.Save writes the modified preferences to disk.
        PlayerPrefs.Save();
        blast.hasExploded = false;
        // offBsfx hides bombStartFx one game second after this call, and the effect is switched on
        // after the zero-second wait below, so it shows for about a second.
        StartCoroutine("offBsfx");
        if (!Iscreated1)
        {
            
            yield return new WaitForSeconds(0f);
            bombStartFx.SetActive(true);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;
            // Same selection order and fallback as WaitToDropBombAtSTART; blue sets delay to
            // delayBlue again, the value already chosen above.
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                blueBombClone = Instantiate(blueBomb, bomb1Pos.position, bomb1Pos.rotation);
                delay = delayBlue;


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
            // The extra time is applied once, to the first drop after the reward, and then
            // cleared. With realTime 20, delay becomes 23; with blue and delayBlue 15, 18.
            if (timeSucess)
            {
                delay += 3;
                timeSucess = false;
            }

        }
        

    }
    /// <summary>
    /// Started in Awake; the UI bar appears 1.8 game seconds into the level.
    /// </summary>
    IEnumerator WaitToShowUI()
    {
        yield return new WaitForSeconds(1.8f);
        uiBar.SetActive(true);
    }
    /// <summary>
    /// Waits five game seconds, so while a menu holds timeScale at 0 the warning stays up.
    /// </summary>
    IEnumerator hideAdWarning()
    {
        yield return new WaitForSeconds(5);
        adWarning.SetActive(false);
    }

    /// <summary>
    /// A timeScale of 0 stops FixedUpdate and scaled waits such as waitGO and offBsfx until a
    /// resume path sets it back to 1.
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
    /// <summary>
    /// Hides the pause panel at once but keeps the game held for 3 real seconds behind Ready
    /// through the Pause(int) overload.
    /// </summary>
    public void Unpause()
    {
        Ready.SetActive(true);
        StartCoroutine(Pause(3));
        pauseMenuB.SetActive(false);
    }
    /// <summary>
    /// Resume countdown. It waits on realtimeSinceStartup because at this scale a WaitForSeconds(3)
    /// would take 3 / 0.00001 = 300000 real seconds.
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
    /// <summary>
    /// Sets the listener volume directly without saving it. unMute restores 1, not the saved
    /// masterVolume: with masterVolume 0.5, mute and then unmute leaves the volume at 1.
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
    /// Retry during play: adds one to Ads_Punish.blastedTimes, which FixedUpdate checks against 4,
    /// and stops any pending drop so it cannot spawn a second bomb. It then destroys every active
    /// Bomb1 object, clears the fans, rating panels and success flags, and drops again.
    /// touchDisabler is left as it is.
    /// </summary>
    public void Retry()
    {
        StopCoroutine("WaitToDropBomb");
        Ads_Punish.blastedTimes +=1;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        fan12.forcep = false;
        fan13.forcep = false;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        retryClicked = true;
        won.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Replay after a win: the same reset as Retry, except blastedTimes is not increased and
    /// touchDisabler, which the win branch switched on, is switched off.
    /// </summary>
    public void WINRetry()
    {
        StopCoroutine("WaitToDropBomb");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        fan12.forcep = false;
        fan13.forcep = false;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        retryClicked = true;
        won.SetActive(false);
        touchDisabler.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;
        StartCoroutine("WaitToDropBomb", 1);
    }


    /// <summary>
    /// Retry for case levels: re-enables case_touch in place of the fan reset and clears the case
    /// success flag.
    /// </summary>
    public void RetryCase()
    {
        StopCoroutine("WaitToDropBomb");
        Ads_Punish.blastedTimes += 1;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch.instance.enabled = true;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        retryClicked = true;
        won.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;

        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Case version of WINRetry: blastedTimes is not increased and touchDisabler is switched off.
    /// </summary>
    public void WINRetryCase()
    {
        StopCoroutine("WaitToDropBomb");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch.instance.enabled = true;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        retryClicked = true;
        won.SetActive(false);
        touchDisabler.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;

        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Also restores the top house and mesh. won is not hidden here, unlike in WINRetryDoubleHouse.
    /// </summary>
    public void RetryDoubleHouse()
    {
        StopCoroutine("WaitToDropBomb");
        Ads_Punish.blastedTimes += 1;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch.instance.enabled = true;
        tophouse.topHouse.SetActive(true);
        mesh.enabled = true;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        retryClicked = true;
        sucessIndicator.instance.bomb1sucess = false;

        StartCoroutine("WaitToDropBomb", 1);
    }
    public void WINRetryDoubleHouse()
    {
        StopCoroutine("WaitToDropBomb");
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        case_touch.instance.enabled = true;
        tophouse.topHouse.SetActive(true);
        mesh.enabled = true;
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        caseCheckGarage.Casebombsucess = false;
        noaccess.noAcess = false;
        won.SetActive(false);
        retryClicked = true;
        touchDisabler.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Shows chan again, resets bCount, lt's top house and its camera flag. It does not touch
    /// caseCheckGarage or noaccess.
    /// </summary>
    public void RetryLvlLast()
    {
        StopCoroutine("WaitToDropBomb");
        Ads_Punish.blastedTimes += 1;
        chan.SetActive(true);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        lvl14BCount.bCount = 0;
        lt.topHouse.SetActive(true); 
        lt.anim.SetBool("cam", false);
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        retryClicked = true;
        won.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    public void WINRetryLvlLast()
    {
        StopCoroutine("WaitToDropBomb");
        chan.SetActive(true);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        pauseMenu.SetActive(true);
        retryB.SetActive(true);
        AdB.SetActive(true);
        lvl14BCount.bCount = 0;
        lt.topHouse.SetActive(true);
        lt.anim.SetBool("cam", false);
        ratingManager.instance.welldonePanel.SetActive(false);
        ratingManager.instance.awesomePanel.SetActive(false);
        ratingManager.instance.nicePanel.SetActive(false);
        retryClicked = true;
        won.SetActive(false);
        touchDisabler.SetActive(false);
        sucessIndicator.instance.bomb1sucess = false;
        StartCoroutine("WaitToDropBomb", 1);
    }
    /// <summary>
    /// Time.timeScale is global and carries into the loaded scene, so it is set back to 1 before
    /// leaving a paused level.
    /// </summary>
    public void Mainmenu()
    {
        Time.timeScale = 1;
        StartCoroutine(MM(mainmenuScene));


    }

    /// <summary>
    /// These success flags are statics that outlive the scene, so they are cleared before the next
    /// level loads. timeScale is not reset here, and loadLvl's five-second wait runs in game time.
    /// </summary>
    public void NextLevel()
    {
        caseCheckGarage.Casebombsucess = false;
        caseCheck.Casebombsucess = false;
        caseChecklvl11.Casebombsucess = false;
        StartCoroutine(loadLvl(LeveltoLoad));
    }
    /// <summary>
    /// The loading bar shows for five game seconds before the load starts. LoadSceneAsync reports
    /// progress up to 0.9 while loading and reaches 1 only on activation, so dividing by 0.9
    /// spreads loading over 0 to 1: progress 0.45 gives slider 0.5.
    /// </summary>
    IEnumerator loadLvl(int LeveltoLoad)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(5f);
        operation = SceneManager.LoadSceneAsync(LeveltoLoad);
        while (!operation.isDone)
        {
            var progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;

            loadingDone = true; yield return null;
        }
    }
    /// <summary>
    /// Same as loadLvl without the lead-in; the zero-second wait still yields once before the load
    /// starts.
    /// </summary>
    IEnumerator MM(int mainmenuScene)
    {
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(0f);
        operation = SceneManager.LoadSceneAsync(mainmenuScene);
        while (!operation.isDone)
        {
            var progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;

            loadingDone = true; yield return null;
        }
    }
    // ADS

    public void showHINTMenu()
    {
        // Freezes the game with timeScale 0; CloseHintMenu, or a reward path followed by its close
        // button, sets it back to 1.
        uiSfx.enabled = true;
        hintMenu.SetActive(true);
        pauseMenu.SetActive(false);
        retryB.SetActive(false);
        AdB.SetActive(false);
        Time.timeScale = 0f;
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
    /// <summary>
    /// Setting this flag and clearing the other before the video is requested means that when
    /// RAdWatched turns true, FixedUpdate grants only the blueprint.
    /// </summary>
    public void showBluePrint()
    {
        bPrintClicked = true;
        timeIncreaseClicked = false;
        ads.instance.ShowRewardBasedVideo();


    }
    /// <summary>
    /// Mirror of showBluePrint: when the ad is watched, FixedUpdate grants only the extra time.
    /// </summary>
    public void IncreaseTime()
    {
        timeIncreaseClicked = true;
        bPrintClicked = false;
        ads.instance.ShowRewardBasedVideo();
    }
    /// <summary>
    /// Hides the blueprint and resumes the game through closeBP's three-second Ready hold.
    /// </summary>
    public void CloseBP()
    {
        showBluePrintIMG.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeBP(3));

    }
    /// <summary>
    /// Three real seconds behind the Ready panel, then full speed with touch back on.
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
    /// <summary>
    /// Resumes the game after the same Ready hold; timeSucess stays set until the next drop applies
    /// the bonus.
    /// </summary>
    public void CloseTimerSucess()
    {
        timerIncreasedPanel.SetActive(false);
        Ready.SetActive(true);
        StartCoroutine(closeTimerSucess(3));

    }
    /// <summary>
    /// Three real seconds at near-zero speed, then full speed with the buttons shown and
    /// touchDisabler off.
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
    }

    /// <summary>
    /// Started by name in WaitToDropBomb; its one-second wait runs in game time.
    /// </summary>
    IEnumerator offBsfx()
    {
        yield return new WaitForSeconds(1);
        bombStartFx.SetActive(false);
    }
}
