/*
 * Runs one bomb round of the fun level. After a short delay it spawns a bomb, then each frame
 * checks shared static flags for a win (sucessIndicator) or a blast (blastFun) and swaps the
 * gameplay UI for the won or go panel. The two restart methods clear those flags, destroy all
 * Bomb1-tagged objects and start the drop again. Pause with a real-time resume countdown, muting
 * and scene loading behind a progress bar are handled here too, and instance lets other scripts
 * reach the active manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


//main manager for handling fun lvl main logic along with UI effects
public class FunlvlManager : MonoBehaviour
{

    private bool Iscreated1;
    public GameObject won;

    public GameObject pauseMenuB;
    public GameObject pauseMenu;
    public GameObject retryB;
    public GameObject mute;
    public GameObject unmute;

    [Header("SFX")]
    public AudioSource blastSfx;
    public AudioSource uiSfx;

    [Header("Lbar")]
    public GameObject loadingBar;
    public Slider slider;
    bool loadingDone;
    AsyncOperation operation;

    public int LeveltoLoad;

    public GameObject Rikasui;
    public GameObject retryui;
    public GameObject pasueui;

    [Header("Bombs")]

    public GameObject bomb1;
    public Transform bomb1Pos;

    /// <summary>
    /// The most recently spawned bomb; the restart methods remove bombs by tag rather than through
    /// this reference.
    /// </summary>
    private GameObject bomb1Clone;


    public GameObject go;

    public Text rikasText;


    public int mainmenuScene;

    public GameObject startfx;
    public GameObject Ready;

    [Header("TIMER")]
    public int delay;
    /// <summary>
    /// Static, so other scripts can read or change it; Start seeds it from delay and Update
    /// compares it against 5 and delay.
    /// </summary>
    public static float countdown;

    public static FunlvlManager instance;
    public Image imgBlack;
    public Image imgRed;
    public Animator anim;

    public sucessIndicator si;
    /// <summary>
    /// Resets shared flags in Awake, so they are already clear before any Start runs.
    /// </summary>
    private void Awake()
    {
        musicM_5.found = false;
        musicM_6.found = false;
        AudioListener.volume = 1;

        instance = this;
        si.bomb1sucess = false;
    }



    private void Start()
    {
        blastFun.hasExploded = false;
        // A missing RikaSaved key reads as 0.
        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikasText.text = " " + rotateCollectible.rikasCollected;
        StartCoroutine("WaitToDropBomb",1);
        countdown = delay;
        // Replaces the volume of 1 set in Awake with the saved master volume; a missing key reads
        // as 0.
        AudioListener.volume = PlayerPrefs.GetFloat("masterVolume");

    }


    private void Update()
    {


        //countdown time handler

        if(countdown <= 5)
        {
            // Example with delay 30: at 30 the black image shows, and once countdown reaches 5 or
            // less the red image and alert animation take over.
            imgRed.enabled = true;       
            anim.SetBool("alert",true);
            imgBlack.enabled = false;
        }

        if(countdown == delay)
        {
            imgBlack.enabled = true;
            imgRed.enabled = false;
            anim.SetBool("alert", false);
        }


        //checking for bomb1 sucess
        if (sucessIndicator.instance.bomb1sucess == true)
        {
            won.SetActive(true);

            Rikasui.SetActive(false);
            retryui.SetActive(false);
            pasueui.SetActive(false);

        }

        // This branch runs each frame while the bomb has exploded without a win, so the panel
        // setup and the waitGO start repeat until a restart clears hasExploded.
        if (blastFun.hasExploded == true && sucessIndicator.instance.bomb1sucess == false)
        {
            blastSfx.enabled = true;

            go.SetActive(true);

            Rikasui.SetActive(false);
            retryui.SetActive(false);
            pasueui.SetActive(false);

            // Stops a pending drop so no new bomb spawns after the blast.
            StopCoroutine("WaitToDropBomb");
            StartCoroutine("waitGO",1);



        }


    }
    //dropping bomb2
    public void Bomb2()
    {
        StartCoroutine("WaitToDropBomb", 1);
    }
    IEnumerator waitGO()
    {
        yield return new WaitForSeconds(1f);
        go.SetActive(true);
    }

    IEnumerator WaitToDropBomb()
    {

        // The wait uses scaled time, so a pending drop stays frozen while Time.timeScale is 0.
        yield return new WaitForSeconds(1);
        startfx.SetActive(true);
        StartCoroutine("wait");

        // Silences the blast sound that Update enabled on the previous explosion.
        blastSfx.enabled = false;

        Iscreated1 = false;
        bomb1Clone = Instantiate(bomb1, bomb1Pos.position, bomb1Pos.rotation);
        
    }
    //dynamically restarting gameobject funlvl
    public void restartGO()
    {
        // Coroutines started by name can only be stopped by name, which is why these two are
        // always started with strings.
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");
        // The only difference from WinrestartGO is this blast count.
        Ads_Punish.blastedTimes++;
        sucessIndicator.instance.bomb1sucess = false;
        // Removes every Bomb1-tagged object in the scene, not just bomb1Clone.
        GameObject[] Bombss = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject obj in Bombss)
        {
            Destroy(obj);
        }



        // Clearing hasExploded stops Update from re-entering the blast branch.
        blastFun.hasExploded = false;
        camPointfun.instance.anim.SetBool("Isfun", false);

        go.SetActive(false);
        won.SetActive(false);



        Rikasui.SetActive(true);
        retryui.SetActive(true);
        pasueui.SetActive(true);


     StartCoroutine("WaitToDropBomb", 1);


    }


    public void WinrestartGO()
    {
        StopCoroutine("WaitToDropBomb");
        StopCoroutine("waitGO");

        sucessIndicator.instance.bomb1sucess = false;
        GameObject[] Bombss = GameObject.FindGameObjectsWithTag("Bomb1");
        foreach (GameObject obj in Bombss)
        {
            Destroy(obj);
        }

        blastFun.hasExploded = false;
        camPointfun.instance.anim.SetBool("Isfun", false);

        go.SetActive(false);
        won.SetActive(false);

        Rikasui.SetActive(true);
        retryui.SetActive(true);
        pasueui.SetActive(true);


        StartCoroutine("WaitToDropBomb", 1);


    }


    //loading back to main menu
    public void mainmenu()
    {
        // timeScale carries over across scene loads, so a paused game would otherwise arrive
        // frozen in the menu.
        Time.timeScale = 1;
        StartCoroutine(MM(mainmenuScene));
    }
    public void Pause()
    {
        Time.timeScale = 0;
        pauseMenuB.SetActive(true);


        uiSfx.enabled = true;


        // The in-game pause and retry buttons stay hidden until Pause(int) shows them again after
        // resuming.
        pauseMenu.SetActive(false);
        retryB.SetActive(false);

    }


    public void Unpause()
    {

        Ready.SetActive(true);

        // Play resumes only after Pause(int) has counted three real seconds with Ready showing.
        StartCoroutine(Pause(3)); //delay
        pauseMenuB.SetActive(false);


    }

    IEnumerator Pause(int p)
    {
        // Scaled time barely moves here, so the loop polls realtimeSinceStartup instead; for
        // example, started at 10.0 s it yields frames until 13.0 s.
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
    }

    //mute functions
    public void Mute()
    {
        AudioListener.volume = 0;
        unmute.SetActive(true);

    }
    public void unMute()
    {
        AudioListener.volume = 1;
        // Sets full volume, not the saved masterVolume.
        unmute.SetActive(false);

    }

    public void NextLevel()
    {

        // Cleared before leaving so the next level does not start with it set.
        caseCheckGarage.Casebombsucess = false;
        StartCoroutine(loadLvl(LeveltoLoad));

    }


    IEnumerator loadLvl(int sceneIndex)
    {

        loadingBar.SetActive(true);
            yield return new WaitForSeconds(5);

            operation = SceneManager.LoadSceneAsync(sceneIndex);

            while (!operation.isDone)
            {
                // Unity reports async load progress only up to 0.9 until the scene activates, so
                // dividing by 0.9 maps it to 0..1; for example, 0.45 shows as 0.5.
                float progress = Mathf.Clamp01(operation.progress / 0.9f);
                slider.value = progress;
                loadingDone = true;
                yield return null;
            }
        
    }


    IEnumerator MM(int mainmenuScene)
    {

        loadingBar.SetActive(true);
        // Waits at least one frame so the bar can appear before loading starts.
        yield return new WaitForSeconds(0);

        operation = SceneManager.LoadSceneAsync(mainmenuScene);

        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }



    }


    /// <summary>
    /// Hides the start effect one second after WaitToDropBomb showed it.
    /// </summary>
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        startfx.SetActive(false);
    }


}
