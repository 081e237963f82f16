/*
 * Drives the main menu scene. Awake clears static flags and counters shared with level scripts, so
 * a level entered from the menu starts from its initial state, and records this object in the
 * static instance. Start loads the saved rika count and the CametoLvl keys from PlayerPrefs to
 * fill the counter text and unlock level buttons, then shows the main panel after a short delay.
 * The public methods are UI button handlers that swap which panels are active, set the Animator's
 * Islvl bool and toggle the lvls sound. Level handlers all end in loadLvl, which shows the loading
 * bar, waits, then loads a scene by build index; the bonus level charges 2 rikas once and records
 * the payment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Monetization;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Set to whichever MenuManager ran Awake most recently; nothing in this class clears it.
    /// </summary>
    public static MenuManager instance;
    /// <summary>
    /// Kept static so the empty callback is created once and reused on every Play.
    /// </summary>
    static Action<bool> emptyReportCallback;

    [Header ("Music")]
    public AudioSource music;
    /// <summary>
    /// Shown while the music is paused by Mutemusic and hidden by unMutemusic, so it marks the
    /// muted state.
    /// </summary>
    public GameObject musicImage;

    [Header("buttons")]
    public Animator anim;
    /// <summary>
    /// Main menu panel; the wait coroutine first shows it, and every handler that returns to the
    /// menu reactivates it.
    /// </summary>
    public GameObject mm;
    public GameObject levels;
    public GameObject shop;
    /// <summary>
    /// shopN and shopL are the second and third pages of the bomb shop after shop.
    /// </summary>
    public GameObject shopN;
    public GameObject shopL;
    public GameObject premium;

    /// <summary>
    /// Shows a leading space followed by rotateCollectible.rikasCollected; refreshed in Start and
    /// after the bonus charge in lvl8.
    /// </summary>
    public Text rikacount;

    public GameObject showDailyRikasReward;


    public GameObject exitpopup;
    public GameObject levelP2;


    /// <summary>
    /// Play calls ChestClick on all three gift managers, and ShowDRewardPanel hides their Collect
    /// objects.
    /// </summary>
    public giftManager gf1;
    public gf2 Gf2;
    public gf3 Gf3;

    public GameObject shopMenu; 

    public GameObject rikasMenu;
    /// <summary>
    /// One success panel per rika pack; each Closerikas_ handler hides its own panel and brings the
    /// main menu back.
    /// </summary>
    public GameObject rikas_12_PSuccess;
    public GameObject rikas_20_PSuccess;
    public GameObject rikas_35_PSuccess;
    public GameObject rikas_52_PSuccess;

    public IAPManager iap;

    /// <summary>
    /// bonusPop asks for payment for the bonus level; bonusfailed replaces it when lvl8 finds fewer
    /// than 2 rikas.
    /// </summary>
    public GameObject bonusPop;

    public GameObject bonusfailed;
  


    [Header("Lbar")]
    public Slider slider;
    public GameObject loadingBar;


    bool loadingDone;

    /// <summary>
    /// The current async scene load, started by loadLvl after its delay.
    /// </summary>
    AsyncOperation operation;
    [Header("Sfx")]
    public AudioSource lvls;

    [Header("Level Unlock things")]
    public Button lvl2B;
    public Button lvl3B;
    public Button   lvl4B;
    public Button lvl5B;
    public Button   lvl6B;
    public Button lvl7B;
    public Button lvlBonusB;

    public Button lvl8B;
    public Button lvl9B;
    public Button lvl10B;
    public Button lvl11B;
    public Button lvl12B;
    public Button lvl13B;

    public Button lvl14B;

    /// <summary>
    /// h1 and h2 are the two help pages.
    /// </summary>
    public GameObject h1;
    public GameObject h2;

    public GameObject credits;

    public GameObject settings;
    void Awake()
    {

        // Assigned in Awake so other scripts can reach the menu through instance during their
        // Start.
        instance = this;
        AudioListener.volume = 1;

        // These static flags keep their values across scene loads, so they are cleared each time
        // the menu scene wakes; a level loaded afterwards sees them false.
        musicM_3.found = false;
        musicM_5.found = false;
        MusicManager.found = false;


        musicM_6.found = false;



        // Explosion, success and bomb-count state from the level scripts goes back to its starting
        // values. The instance fields used here must already be assigned; otherwise Awake throws
        // NullReferenceException and the remaining resets are skipped.
        blast.hasExploded = false;
        sucessIndicator.instance.bomb1sucess = false;
        ThreeBlast1.hasExploded = false;
        ThreeBM1.instance.bombsSafeCount = 0;
        lvl9Blast.hasExploded = false;
        lvl9Blast1.hasExploded = false;
        lvl9.instance.bombsSafeCount = 0;
        blastlvl10.hasExploded = false;
        sucessIndicatorlvl10.instance.bomb1sucess = false;
        sucessIndicator2.bomb2sucess = false;
        lvl14BCount.bCount = 0;
    }  


    void Start()
    {
      
        // Sends fixed demographic values to Unity Analytics on every menu start.
        UnityEngine.Analytics.Gender gender = UnityEngine.Analytics.Gender.Female;
        UnityEngine.Analytics.Analytics.SetUserGender(gender);
        int birthYear = 2014;
        UnityEngine.Analytics.Analytics.SetUserBirthYear(birthYear);


        // PlayerPrefs.GetInt returns 0 when RikaSaved was never written, so a first run shows 0;
        // the value also becomes the shared count that lvl8 spends from.
        rotateCollectible.rikasCollected = PlayerPrefs.GetInt("RikaSaved");
        rikacount.text = " " + rotateCollectible.rikasCollected;
        // Starts the wait coroutine by name; the main panel appears 1.3 seconds later.
        StartCoroutine("wait");



        // Each unlock test passes only for a stored value of 1; a missing key reads 0 and leaves
        // the button as the scene set it.
        if (PlayerPrefs.GetInt("CametoLvl2") == 1)
        {
            lvl2B.interactable = true;
        }

        if (PlayerPrefs.GetInt("CametoLvl3") == 1)
        {
            lvl3B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl4") == 1)
        {
            lvl4B.interactable = true;
        }



        if (PlayerPrefs.GetInt("CametoLvl5") == 1)
        {
            lvl5B.interactable = true;
        }



        if (PlayerPrefs.GetInt("CametoLvl6") == 1)
        {
            lvl6B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl7") == 1)
        {
            lvl7B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvlBonus") == 1)
        {
            lvlBonusB.interactable = true;
        }


        // Reaching level 8 also unlocks the bonus button, so it opens even if CametoLvlBonus was
        // never stored.
        if (PlayerPrefs.GetInt("CametoLvl8") == 1)
        {
            lvl8B.interactable = true;
            lvlBonusB.interactable = true;
        }



        if (PlayerPrefs.GetInt("CametoLvl9") == 1)
        {
            lvl9B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl10") == 1)
        {
            lvl10B.interactable = true;
        }

        if (PlayerPrefs.GetInt("CametoLvl11") == 1)
        {
            lvl11B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl12") == 1)
        {
            lvl12B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl13") == 1)
        {
            lvl13B.interactable = true;
        }


        if (PlayerPrefs.GetInt("CametoLvl14") == 1)
        {
            lvl14B.interactable = true;
        }

    }

    /// <summary>
    /// Settings and CloseSettings swap the settings panel and the main menu in opposite directions.
    /// </summary>
    public void Settings()
    {
        settings.SetActive(true);
        mm.SetActive(false);
    }

    public void CloseSettings()
    {
        settings.SetActive(false);
        mm.SetActive(true);
    }


    ///////////////////////
    /// 
    /// buttons and menus
    /// 
    /// 
    /// ////////////////
    /// 

    public void Play()
    {
        // Achievement progress is reported only while the Social local user is signed in;
        // otherwise this step is skipped and the level panel still opens.
        if (Social.localUser.authenticated)
        {
                string achievements = "ACHIEVEMENT_ID_PLACEHOLDER";
                double progress = 100;


                // The empty callback is built on the first signed-in Play and reused afterwards.
                if (emptyReportCallback == null)
                    emptyReportCallback = delegate (bool success) {
                };

                // A progress value of 100 reports the achievement as complete, and the callback
                // ignores the success result.
                Social.ReportProgress(achievements, progress, emptyReportCallback);
        }



        anim.SetBool("Islvl", true);
        mm.SetActive(false);
        levels.SetActive(true);
        lvls.enabled = true;

        // The three gift managers run ChestClick every time the level panel opens, not only on the
        // first open.
        gf1.ChestClick();
        Gf2.ChestClick();
        Gf3.ChestClick();

    }
    public void Credits()
    {
        credits.SetActive(true);
        mm.SetActive(false);
    }
    public void EXITCredits()
    {
        credits.SetActive(false);
        mm.SetActive(true);
    }

    /// <summary>
    /// Help is two pages: OpenHelp shows h1, helpNext and helpprevious swap h1 and h2, and
    /// Closehelp1 hides both and restores the main menu.
    /// </summary>
    public void OpenHelp()
    {
        mm.SetActive(false);
        h1.SetActive(true);
    }

    public void helpNext()
    {
        h1.SetActive(false);
        h2.SetActive(true);
    }

    public void helpprevious()
    {
        h1.SetActive(true);
        h2.SetActive(false);
    }

    public void Closehelp1()
    {
        h1.SetActive(false);
        h2.SetActive(false);
        mm.SetActive(true);
    }
   

    /// <summary>
    /// The shop hub; BombShop and RikasShop each hide it and show their own panel.
    /// </summary>
    public void Shopmenu()
   {

       
       anim.SetBool("Islvl", true);
       mm.SetActive(false);
       shopMenu.SetActive(true);
        lvls.enabled = true;
   }


    public void BombShop()
    {
      
        anim.SetBool("Islvl", true);
        mm.SetActive(false);
       shopMenu.SetActive(false);
        shop.SetActive(true);
        lvls.enabled = true;

    }
    public void RikasShop()
    {

    
        anim.SetBool("Islvl", true);
        mm.SetActive(false);
       shopMenu.SetActive(false);
        rikasMenu.SetActive(true); 
        lvls.enabled = true;

    }
    /// <summary>
    /// Hides the hub and the rikas menu and brings back the main menu with lvls disabled.
    /// </summary>
    public void RikasandBombShopExit()
    {

 
        anim.SetBool("Islvl", true);
        mm.SetActive(true);
        shopMenu.SetActive(false);
        rikasMenu.SetActive(false);
        lvls.enabled = false;

    }

    public void Premium() {


        anim.SetBool("Islvl", true);
        mm.SetActive(false);
        premium.SetActive(true);
        lvls.enabled = true;

    }

    /// <summary>
    /// Bomb shop paging runs shop, shopN, shopL: Next and NextL step forward, and Previous and
    /// PreviousLb step back.
    /// </summary>
    public void Next()
    {
      
        shop.SetActive(false);
        shopN.SetActive(true);


    }
    public void NextL()
    {

        shopN.SetActive(false);
        shopL.SetActive(true);
    }
    
    public void Previous()
    {
   
        shop.SetActive(true);
        shopN.SetActive(false);

    }
    /// <summary>
    /// Makes the same panel change as NextL: shopN is hidden and shopL is shown.
    /// </summary>
    public void PreviousL()
    {

        shopN.SetActive(false);
        shopL.SetActive(true);
    }

    public void PreviousLb()
    {

        shopN.SetActive(true);
        shopL.SetActive(false);
    }

    /// <summary>
    /// Pause keeps the clip position; musicImage being active marks the muted state.
    /// </summary>
    public void Mutemusic()
    {
        music.Pause();
        musicImage.SetActive(true);
    }
   
    public void unMutemusic()
    {
       music.Play();
        musicImage.SetActive(false);
    }

    public void help() {

        anim.SetBool("Islvl", true);
    }

    /// <summary>
    /// Asks for confirmation before quitting: ConfirmExit quits the application and CancelExit
    /// restores the main menu.
    /// </summary>
    public void ExitPopup()
    {
        mm.SetActive(false);
        exitpopup.SetActive(true);
        lvls.enabled = true;
    }

    public void ConfirmExit()
    {
        // Application.Quit has no effect when running in the Unity Editor.
        Application.Quit();

    }
    public void CancelExit()
    {
        mm.SetActive(true);
        exitpopup.SetActive(false);
        lvls.enabled = false;
    }

   
    /// <summary>
    /// Each Close handler sets Islvl false, restores the main menu and hides only its own panel.
    /// </summary>
    public void CloseLvl()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        levels.SetActive(false);

        lvls.enabled = false;
    }
    public void CloseLvl2()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        levelP2.SetActive(false);




    }

    public void CloseShp()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        shop.SetActive(false);
        lvls.enabled = false;
    }
    public void CloseShp2()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        shopN.SetActive(false);
        lvls.enabled = false;
    }

    public void CloseShp3()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        shopL.SetActive(false);
        lvls.enabled = false;
    }
    public void ClosePremium()
    {
        anim.SetBool("Islvl", false);
        mm.SetActive(true);
        premium.SetActive(false);
        lvls.enabled = false;
    }
    /// <summary>
    /// Opens the daily reward panel and hides the Collect object on all three gift managers.
    /// </summary>
    public void ShowDRewardPanel()
    {
        mm.SetActive(false);
        showDailyRikasReward.SetActive(true);

        gf1.Collect.SetActive(false);
        Gf2.Collect.SetActive(false);
        Gf3.Collect.SetActive(false);

        lvls.enabled = true;


    }
    public void CloseShowDRewardPanel()
    {
        mm.SetActive(true);
        showDailyRikasReward.SetActive(false);
        lvls.enabled = false;
    }

    /// <summary>
    /// The level list spans two panels; showLevelpanel2 and showLevelPanel1 swap between them and
    /// leave lvls enabled.
    /// </summary>
    public void showLevelpanel2()
    {
        levels.SetActive(false);
        levelP2.SetActive(true);
        lvls.enabled = true;

    }
    public void showLevelPanel1()
    {
        levels.SetActive(true);
        levelP2.SetActive(false);
        lvls.enabled = true;
    }

   

    public void Closerikas_12()

    {
        rikas_12_PSuccess.SetActive(false);
        mm.SetActive(true);
    }

    public void Closerikas_20()

    {
        rikas_20_PSuccess.SetActive(false);
        mm.SetActive(true);
    }
    public void Closerikas_35()

    {
        rikas_35_PSuccess.SetActive(false);
        mm.SetActive(true);
    }
    public void Closerikas_52()

    {
        rikas_52_PSuccess.SetActive(false);
        mm.SetActive(true);
    }

    /// <summary>
    /// Started from Start; the main panel is activated only after this 1.3 second delay.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.3f);
        mm.SetActive(true);
    }

    //////////////////////////


    public void lvl1()
    {
        // Scene indices are offset by 2: lvl1 is scene 3 and so on; lvl8 and BonusPopUp load the
        // bonus level, scene 10.
        StartCoroutine(loadLvl(3));


    }

    /// <summary>
    /// Each level handler only passes its build index to loadLvl; whether the level is unlocked
    /// depends on the button's interactable flag set in Start.
    /// </summary>
    public void lvl2()
    {
        
        
            StartCoroutine(loadLvl(4));


       

    }
    public void lvl3()
    {
        
        
            StartCoroutine(loadLvl(5));


       

    }


    public void lvl4()
    {
        
        
            StartCoroutine(loadLvl(6));

        

    }


    public void lvl5()
    {
        
        
            StartCoroutine(loadLvl(7));

        

    }
    public void lvl6()
    {
        
        
            StartCoroutine(loadLvl(8));

      

    }


    public void lvl7()
    {
       
        
            StartCoroutine(loadLvl(9));

        

    }
   

    public void lvl8()
    {


        // Bonus entry costs 2 rikas. With 5 saved, the count drops to 3, is shown and saved,
        // paidforBonus becomes 1 and scene 10 loads. With 1 saved, nothing is spent and
        // bonusfailed is shown instead.
        if (rotateCollectible.rikasCollected >= 2)
        {
            rotateCollectible.rikasCollected -= 2;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.SetInt("paidforBonus", 1);
            // PlayerPrefs.Save writes the charge and the paid flag to storage before the scene
            // change starts.
            PlayerPrefs.Save();

            bonusPop.SetActive(false);
            StartCoroutine(loadLvl(10));

        }
        else
        {
            bonusPop.SetActive(false);
            bonusfailed.SetActive(true);
        }
    }

    public void BonusPopUp()
    {
        // A missing paidforBonus key reads 0, so the popup appears until lvl8 has stored 1; after
        // that, scene 10 loads directly with no further charge.
        if (PlayerPrefs.GetInt("paidforBonus") != 1)
        {
            bonusPop.SetActive(true);

        }
        else
        {
            StartCoroutine(loadLvl(10));
        }

    }

    public void CloseBonusPopup()

    {
        bonusPop.SetActive(false);
    }

    public void lvl9a()
    {

       
            StartCoroutine(loadLvl(11));



    }

    public void lvl10()
    {
     
            StartCoroutine(loadLvl(12));

    

    }

    public void lvl11()
    {
        
            StartCoroutine(loadLvl(13));

       

    }


    public void lvl12()
    {

       
            StartCoroutine(loadLvl(14));

        

    }
    public void lvl13()
    {


       
            StartCoroutine(loadLvl(15));

       
   

    }
    public void lvl14()
    {
      
            StartCoroutine(loadLvl(16));

     
    
    }

    public void lvl15()
    {
        StartCoroutine(loadLvl(17));
    }

    IEnumerator loadLvl(int sceneIndex)
    {
        // Shows the loading bar, waits a fixed 5 seconds, then loads by build index and updates
        // the slider each frame until the load is done.
        loadingBar.SetActive(true);

        yield return new WaitForSeconds(5);

        operation = SceneManager.LoadSceneAsync(sceneIndex);
        while (!operation.isDone)
        {

            // Async load progress stops at 0.9 until the scene activates, so dividing by 0.9
            // stretches it to the full range: 0.45 gives 0.5, and 0.9 gives 1.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }


    }



    public void moregames()
    {
        // Opens an external store page through Application.OpenURL.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gravitybridge&hl=en");
    }
}
