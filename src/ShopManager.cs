/*
 * Runs a bomb shop whose state lives entirely in PlayerPrefs integer flags, where a missing key
 * reads as 0. Start turns the stored purchase and selection flags into a matching set of active
 * and inactive buy, select and selected button objects for each bomb. The buy handlers spend the
 * static count on rotateCollectible when it covers a bomb's price, then store the purchase and the
 * new balance. Each select handler sets one selection flag to 1, clears the other seven and
 * redraws. Update unlocks the second free bomb once the ads singleton reports a reward started by
 * WatchAdGranada, and the page methods swap three shop panels with the pause menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using UnityEngine.SceneManagement;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this, so the static points at whichever ShopManager woke last; a second shop
    /// in the scene would replace the first.
    /// </summary>
    public static ShopManager instance;

    /// <summary>
    /// The buy handlers show one of these popups, and ClosefailedPopup and ClosePurchasedPopup hide
    /// them again.
    /// </summary>
    public GameObject purchasedPopup, purchaseFailed;

    /// <summary>
    /// Switched through enabled rather than Play: each buy handler enables one of them and the
    /// matching close method disables it, so the next purchase enables it again from the off state.
    /// </summary>
    public AudioSource failed_sfx, success_sfx;

    /// <summary>
    /// Each bomb has up to three objects that together encode its state: the buy object while it is
    /// not owned, the select object while it is owned but not chosen, and the selected object while
    /// it is chosen. The first free bomb has no buy object because it is never purchased.
    /// </summary>
    [Header("Buttons for freeBomb")]
    public GameObject select_free;

    public GameObject selected_free;

    [Header("Buttons for freeBomb2")]
    public GameObject watchAd_free;

    public GameObject select2_free;

    public GameObject selected2_free;

    [Header("Buttons for blueBomb")]
    public int rikas_requiredBlue;

    public GameObject buy_blue;

    public GameObject select_blue;

    public GameObject selected_blue;

    [Header("Buttons for yellowBomb")]
    public int rikas_requiredYellow;

    public GameObject buy_yellow;

    public GameObject select_yellow;

    public GameObject selected_yellow;

    [Header("Buttons for redBomb")]
    public int rikas_requiredRed;

    public GameObject buy_red;

    public GameObject select_red;

    public GameObject selected_red;

    [Header("Buttons for singeTNTBomb")]
    public int rikas_requiredSingleTNT;

    public GameObject buy_singleTNT;

    public GameObject select_singleTNT;

    public GameObject selected_singleTNT;

    [Header("Buttons for dubleTNTBomb")]
    public int rikas_requiredDoubleTNT;

    public GameObject buy_doubleTNT;

    public GameObject select_doubleTNT;

    public GameObject selected_doubleTNT;

    [Header("Buttons for watermelonBomb")]
    public int rikas_requiredWatermelon;

    public GameObject buy_watermelon;

    public GameObject select_watermelon;

    public GameObject selected_watermelon;

    /// <summary>
    /// Set to true by WatchAdGranada. No method here clears it, so it stays true for the life of
    /// this component, and Update then depends only on ads.instance.RAdWatched.
    /// </summary>
    public bool GranadaAdWathced;

    /// <summary>
    /// Four labels that all show the same balance. Each buy handler rewrites all four with a
    /// leading space, so a balance of 20 appears as " 20". Start does not set them.
    /// </summary>
    public Text rikacount;
    public Text rikacountS1;
    public Text rikacountS2;
    public Text rikacountS3;

    /// <summary>
    /// The three shop pages. The Next and Previous methods each hide one page and show another, so
    /// starting from the single page that OpenBombShop shows, one page stays active at a time.
    /// </summary>
    public GameObject bombShop;
    public GameObject bombShopN;
    public GameObject bombShopL;

    public GameObject pauseMenu;

    private void Awake()

    {
        // Awake runs before any Start, so other scripts can read instance from their own Start
        // methods.
        instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        // There is no else branch here. When the free bomb is locked, watchAd_free and
        // select2_free keep whatever active state the scene gives them.
        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            watchAd_free.gameObject.SetActive(false);
            select2_free.gameObject.SetActive(true);
        }


        // The ownership checks set only the buy and select objects. The selected objects keep
        // their scene state unless one of the selection blocks below changes them.
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            buy_blue.gameObject.SetActive(false);
            select_blue.gameObject.SetActive(true);
        }



        else
        {
            buy_blue.gameObject.SetActive(true);
            select_blue.gameObject.SetActive(false);
        }


        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            buy_yellow.gameObject.SetActive(false);
            select_yellow.gameObject.SetActive(true);
        }



        else
        {
            buy_yellow.gameObject.SetActive(true);
            select_yellow.gameObject.SetActive(false);
        }



        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            buy_red.gameObject.SetActive(false);
            select_red.gameObject.SetActive(true);
        }



        else
        {
            buy_red.gameObject.SetActive(true);
            select_red.gameObject.SetActive(false);
        }


        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            buy_singleTNT.gameObject.SetActive(false);
            select_singleTNT.gameObject.SetActive(true);
        }



        else
        {
            buy_singleTNT.gameObject.SetActive(true);
            select_singleTNT.gameObject.SetActive(false);
        }


        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            buy_doubleTNT.gameObject.SetActive(false);
            select_doubleTNT.gameObject.SetActive(true);
        }



        else
        {
            buy_doubleTNT.gameObject.SetActive(true);
            select_doubleTNT.gameObject.SetActive(false);
        }


        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            buy_watermelon.gameObject.SetActive(false);
            select_watermelon.gameObject.SetActive(true);
        }



        else
        {
            buy_watermelon.gameObject.SetActive(true);
            select_watermelon.gameObject.SetActive(false);
        }



        // The selection blocks run in a fixed order: blue, free, free2, red, yellow, single TNT,
        // double TNT, watermelon. Each marks its own bomb as selected, sends free and, if
        // unlocked, free2 back to select, and demotes any other bomb whose selected flag is also
        // 1. The select buttons leave only one flag at 1, so normally only one block runs. If two
        // flags were stored, the later block wins: with blue and red both 1, this block demotes
        // red, then the red block demotes blue and shows selected_red.
        if (PlayerPrefs.GetInt("blueBombselected") == 1)
        {
            select_blue.gameObject.SetActive(false);
            selected_blue.gameObject.SetActive(true);
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);

            // The second free bomb is demoted only when it is unlocked; otherwise its select
            // button stays hidden and watchAd_free stays in place.
            if(PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }


            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("yellowBombselected") == 1)
            {
                select_yellow.gameObject.SetActive(true);
                selected_yellow.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }


        }




        // Also set by selectFreeBomb, which clears no other flag. On a fresh install no selection
        // flag is 1, none of these blocks run, and every selected object keeps its scene default.
        if (PlayerPrefs.GetInt("freeBombselected") == 1)

        {
            
            // The demotions in these blocks are gated on each bomb's selected flag, not its
            // purchased flag, so they only change bombs that the stored data marks as chosen.
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(false);
            selected_free.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("yellowBombselected") == 1)
            {
                select_yellow.gameObject.SetActive(true);
                selected_yellow.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }

        }


        // This block shows selected2_free without checking "GranadaUnlocked", so it relies only on
        // the stored selection flag.
        if (PlayerPrefs.GetInt("freeBomb2selected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            // Choosing free2 sends the first free bomb back to its select state, because the two
            // free bombs are separate choices.
            select2_free.gameObject.SetActive(false);
            selected2_free.gameObject.SetActive(true);
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);

            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("yellowBombselected") == 1)
            {
                select_yellow.gameObject.SetActive(true);
                selected_yellow.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }

        }

        // Same pattern as the blocks above, with red as the chosen bomb. It comes after blue, free
        // and free2, so a red flag overrides any of those that are also stored as 1.
        if (PlayerPrefs.GetInt("redBombselected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);
            select_red.gameObject.SetActive(false);
            selected_red.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("yellowBombselected") == 1)
            {
                select_yellow.gameObject.SetActive(true);
                selected_yellow.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }


        }

        // Same pattern for yellow. Of the bombs demoted in this block, only blue and red come
        // before it, so a stored yellow flag overrides those two.
        if (PlayerPrefs.GetInt("yellowBombselected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);
            select_yellow.gameObject.SetActive(false);
            selected_yellow.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }


        }


        // Same pattern for single TNT. A stored single TNT flag overrides red and any earlier
        // block that this one demotes.
        if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);
            select_singleTNT.gameObject.SetActive(false);
            selected_singleTNT.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }


        }

        // Same pattern for double TNT. It demotes single TNT, so it wins over a single TNT flag
        // that is also stored.
        if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);
            select_doubleTNT.gameObject.SetActive(false);
            selected_doubleTNT.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }



        }

        // This is the last block, so a stored watermelon flag overrides every bomb it demotes.
        if (PlayerPrefs.GetInt("WatermelonBombselected") == 1)

        {
            if (PlayerPrefs.GetInt("blueBombselected") == 1)
            {
                select_blue.gameObject.SetActive(true);
                selected_blue.gameObject.SetActive(false);
            }
            select_free.gameObject.SetActive(true);
            selected_free.gameObject.SetActive(false);
            select_watermelon.gameObject.SetActive(false);
            selected_watermelon.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
            {
                select2_free.gameObject.SetActive(true);
                selected2_free.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("redBombselected") == 1)
            {
                select_red.gameObject.SetActive(true);
                selected_red.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("singleTNTBombselected") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("doubleTNTBombselected") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }

        }




    }

    /// <summary>
    /// Called every frame while the component is enabled. It only polls the two flags; the unlock
    /// itself writes "GranadaUnlocked" so that later Start calls show select2_free.
    /// </summary>
    void Update()
    {

        // Both flags are required. RAdWatched reports that a rewarded video finished, and
        // GranadaAdWathced ties that reward to the ad started from this shop's button. In the shop
        // RAdWatched is cleared only by resetADstatus, so this block runs again on every frame until then.
        // Everything in it has to give the same result when repeated.
        if (ads.instance.RAdWatched && GranadaAdWathced)
        {
            // Same swap as the one Start makes for an unlocked free bomb, so running it again on
            // later frames changes nothing.
            watchAd_free.gameObject.SetActive(false);
            select2_free.gameObject.SetActive(true);

            // Not followed by PlayerPrefs.Save here. The flag reaches storage at the next Save,
            // such as one made by a later purchase, or when Unity writes prefs on exit.
            PlayerPrefs.SetInt("GranadaUnlocked", 1);

            // The report is only sent for a signed-in local user. The callback ignores its success
            // result, so a failed report is not retried. In Unity's Social API, a progress of 100
            // marks an achievement as complete.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_1", 100, success =>
                {

                });
            }

            // A new coroutine starts on each frame in which the condition still holds.
            // WaitForSeconds in resetADstatus counts scaled time, so its two-second delay only
            // elapses while Time.timeScale is above 0.
            StartCoroutine("resetADstatus", 1);
        }


    }

   
    /// <summary>
    /// DeleteAll removes every PlayerPrefs key, not just the shop's keys, including "RikaSaved" and
    /// all purchase, selection and unlock flags. Loading the scene at build index 2 then runs the
    /// Start methods again against the emptied store.
    /// </summary>
    public void DelsavedData()
    {
        
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(2);
    }



    /// <summary>
    /// Disabling the AudioSource stops any sound it is still playing, and buyXxx can enable it
    /// again for the next failure.
    /// </summary>
    public void ClosefailedPopup()
        
    {
        purchaseFailed.gameObject.SetActive(false);
        failed_sfx.enabled = false;
    }

    /// <summary>
    /// Mirrors ClosefailedPopup for the success popup and sound.
    /// </summary>
    public void ClosePurchasedPopup()

    {
        purchasedPopup.gameObject.SetActive(false);
        success_sfx.enabled = false;

    }


    /// <summary>
    /// The flag and the ad request are set in the same frame, and Update only runs in a later
    /// frame, so the order of these two lines does not affect the unlock check.
    /// </summary>
    public void WatchAdGranada()
    {
        ads.instance.ShowRewardBasedVideo();
        GranadaAdWathced = true;
    }


    /// <summary>
    /// Unlike selectFreeBomb_Button, this writes only the free flag and leaves the other seven as
    /// they were. It also changes no buttons, so the screen updates only when Start next reads the
    /// flags.
    /// </summary>
    public void selectFreeBomb()
    {
        PlayerPrefs.SetInt("freeBombselected", 1);
    }

    /// <summary>
    /// The pattern that every *_Button select handler follows: write all eight selection flags so
    /// that exactly one is 1, then show the chosen bomb's selected object and set every other owned
    /// bomb to select. Bombs that are not owned are skipped, so their buy button stays showing.
    /// Nothing is saved here, so the flags reach storage at the next PlayerPrefs.Save or when Unity
    /// writes prefs on exit.
    /// </summary>
    public void selectFreeBomb_Button()
    {
        PlayerPrefs.SetInt("freeBombselected", 1);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        select_free.gameObject.SetActive(false);
        selected_free.gameObject.SetActive(true);

        // A locked free2 keeps its watch-ad button, so it is left alone.
        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }


        // From here on, the checks are gated on the purchased flags rather than the selected
        // flags, because any owned bomb may be showing selected from an earlier choice. For
        // example, if blue is owned and was chosen, this shows select_blue and hides
        // selected_blue. If blue is not owned, neither object is touched and buy_blue stays.
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
        select_blue.gameObject.SetActive(true);
        selected_blue.gameObject.SetActive(false);
        }

            if (PlayerPrefs.GetInt("redBombPurchased") == 1)
            {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }

            if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
            {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }

            if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
            {
                select_singleTNT.gameObject.SetActive(true);
                selected_singleTNT.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
            {
                select_doubleTNT.gameObject.SetActive(true);
                selected_doubleTNT.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
            {
                select_watermelon.gameObject.SetActive(true);
                selected_watermelon.gameObject.SetActive(false);
            }

    }


    /// <summary>
    /// Same pattern with free2 as the chosen bomb. Its own objects are set without checking
    /// "GranadaUnlocked".
    /// </summary>
    public void selectFreeBomb2_Button()
    {
        PlayerPrefs.SetInt("freeBomb2selected", 1);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        select2_free.gameObject.SetActive(false);
        selected2_free.gameObject.SetActive(true);
        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);


        // Owned bombs go back to select. Bombs that are not owned keep their buy button.
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }

    }




    /// <summary>
    /// The purchase flow that every buy handler follows: check the balance against the price,
    /// deduct it, refresh the four labels, play success, store the purchased flag, swap buy for
    /// select, report an achievement, then store the new balance and call Save. The bomb is not
    /// selected; the player still presses select. On failure nothing changes except the failure
    /// popup and sound.
    /// </summary>
    public void buyBlueBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredBlue)
        {
            Debug.Log("purchased");
            // The deduction only happens after the >= check, so a price of 0 or more cannot push
            // the balance below 0 from here. For example, 120 minus 100 leaves 20.
            rotateCollectible.rikasCollected -= rikas_requiredBlue;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            success_sfx.enabled = true;
            
            // Written before the Save at the end, so the flag and the new balance are saved in the
            // same call.
            PlayerPrefs.SetInt("blueBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_blue.gameObject.SetActive(false);
            select_blue.gameObject.SetActive(true);
        

            // All six buy handlers report this same achievement identifier, and the watermelon
            // handler also reports a second one.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {
                });
            }


            // The balance is only in the static field until this line, so "RikaSaved" holds the
            // post-purchase count once Save completes.
            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            // The balance, flags and buttons are left as they were.
            purchaseFailed.gameObject.SetActive(true);
            failed_sfx.enabled = true;
            Debug.Log("purchasing failed");
        }
    }

    /// <summary>
    /// Same pattern as selectFreeBomb_Button with blue as the chosen bomb. The first free bomb
    /// always goes back to select because it needs no purchase.
    /// </summary>
    public void selectBlueBomb_Button()
    {
        PlayerPrefs.SetInt("blueBombselected", 1);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }

        select_blue.gameObject.SetActive(false);
        selected_blue.gameObject.SetActive(true);

        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Same flow as buyBlueBomb_Button, using rikas_requiredYellow and "yellowBombPurchased".
    /// </summary>
    public void buyYellowBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredYellow)
        {
            Debug.Log("purchased yellow bomb");
            rotateCollectible.rikasCollected -= rikas_requiredYellow;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            success_sfx.enabled = true;
            
            PlayerPrefs.SetInt("yellowBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_yellow.gameObject.SetActive(false);
            select_yellow.gameObject.SetActive(true);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {



                });
            }

            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            failed_sfx.enabled = true;
            purchaseFailed.gameObject.SetActive(true);
            Debug.Log("purchasing failed");
        }
    }

    /// <summary>
    /// Same pattern as the other select handlers, with yellow as the chosen bomb; blue, red, single
    /// TNT, double TNT and watermelon go back to select only if owned.
    /// </summary>
    public void selectYellowBomb_Button()
    {
        PlayerPrefs.SetInt("yellowBombselected", 1);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        select_yellow.gameObject.SetActive(false);
        selected_yellow.gameObject.SetActive(true);

        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }

            if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Same flow as buyBlueBomb_Button, with an extra Save made before the purchased flag is
    /// written. The Save at the end of this branch is the one that stores both "redBombPurchased"
    /// and "RikaSaved".
    /// </summary>
    public void buyRedBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredRed)
        {

            Debug.Log("purchased red bomb");
            rotateCollectible.rikasCollected -= rikas_requiredRed;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            PlayerPrefs.Save();
            success_sfx.enabled = true;
            
            PlayerPrefs.SetInt("redBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_red.gameObject.SetActive(false);
            select_red.gameObject.SetActive(true);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {
                });
            }

            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            failed_sfx.enabled = true;
            purchaseFailed.gameObject.SetActive(true);
            Debug.Log("purchasing failed");
        }
    }

    /// <summary>
    /// Same pattern with red as the chosen bomb.
    /// </summary>
    public void selectRedBomb_Button()
    {
        PlayerPrefs.SetInt("redBombselected", 1);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        select_red.gameObject.SetActive(false);
        selected_red.gameObject.SetActive(true);

        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as buyBlueBomb_Button, using rikas_requiredSingleTNT. Its purchased key begins
    /// with a capital S, while the matching selection key begins with a lowercase s, and the
    /// handlers read each spelling exactly.
    /// </summary>
    public void buySingleTNTBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredSingleTNT)
        {
            Debug.Log("purchased singleTNT bomb");
            rotateCollectible.rikasCollected -= rikas_requiredSingleTNT;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            success_sfx.enabled = true;
            
            PlayerPrefs.SetInt("SingleTNTBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_singleTNT.gameObject.SetActive(false);
            select_singleTNT.gameObject.SetActive(true);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {
                });
            }

            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            failed_sfx.enabled = true;
            purchaseFailed.gameObject.SetActive(true);
            Debug.Log("purchasing failed");
        }
    }

    /// <summary>
    /// Same pattern with single TNT as the chosen bomb. The flags are written in a different order
    /// from the other handlers, but all eight are still set before any button changes.
    /// </summary>
    public void selectSingleTNTBomb_Button()
    {
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 1);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        select_singleTNT.gameObject.SetActive(false);
        selected_singleTNT.gameObject.SetActive(true);

        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Same flow as buyBlueBomb_Button, using rikas_requiredDoubleTNT and "DoubleTNTBombPurchased".
    /// </summary>
    public void buyDoubleTNTBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredDoubleTNT)
        {
            Debug.Log("purchased doubleTNT bomb");
            rotateCollectible.rikasCollected -= rikas_requiredDoubleTNT;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            success_sfx.enabled = true;
            
            PlayerPrefs.SetInt("DoubleTNTBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_doubleTNT.gameObject.SetActive(false);
            select_doubleTNT.gameObject.SetActive(true);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {



                });
            }

            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            failed_sfx.enabled = true;
            purchaseFailed.gameObject.SetActive(true);
            Debug.Log("purchasing failed");
        }
    }

    /// <summary>
    /// Same pattern with double TNT as the chosen bomb.
    /// </summary>
    public void selectDoubleTNTBomb_Button()
    {
        PlayerPrefs.SetInt("WatermelonBombselected", 0);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 1);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        select_doubleTNT.gameObject.SetActive(false);
        selected_doubleTNT.gameObject.SetActive(true);

        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1)
        {
            select_watermelon.gameObject.SetActive(true);
            selected_watermelon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as buyBlueBomb_Button, using rikas_requiredWatermelon and
    /// "WaterMelonBombPurchased", with no debug logging. The purchased key writes Melon with a
    /// capital M, while the selection key "WatermelonBombselected" does not.
    /// </summary>
    public void buyWatermelonBomb_Button()
    {
        if (rotateCollectible.rikasCollected >= rikas_requiredWatermelon)
        {
            rotateCollectible.rikasCollected -= rikas_requiredWatermelon;
            rikacount.text = " " + rotateCollectible.rikasCollected;
            rikacountS1.text = " " + rotateCollectible.rikasCollected;
            rikacountS2.text = " " + rotateCollectible.rikasCollected;
            rikacountS3.text = " " + rotateCollectible.rikasCollected;
            success_sfx.enabled = true;
            
            PlayerPrefs.SetInt("WaterMelonBombPurchased", 1);
            purchasedPopup.gameObject.SetActive(true);
            buy_watermelon.gameObject.SetActive(false);
            select_watermelon.gameObject.SetActive(true);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success =>
                {
                });
            }

            // A second, separate report. The authentication check is repeated, and each report's
            // callback ignores its result.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_3", 100, success =>
                {
                });
            }

            PlayerPrefs.SetInt("RikaSaved", rotateCollectible.rikasCollected);
            PlayerPrefs.Save();
        }

        else
        {
            failed_sfx.enabled = true;
            purchaseFailed.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern with watermelon as the chosen bomb; the other seven are checked by their
    /// purchased flags.
    /// </summary>
    public void selectWatermelon_Button()
    {
        PlayerPrefs.SetInt("WatermelonBombselected", 1);
        PlayerPrefs.SetInt("singleTNTBombselected", 0);
        PlayerPrefs.SetInt("doubleTNTBombselected", 0);
        PlayerPrefs.SetInt("redBombselected", 0);
        PlayerPrefs.SetInt("yellowBombselected", 0);
        PlayerPrefs.SetInt("blueBombselected", 0);
        PlayerPrefs.SetInt("freeBombselected", 0);
        PlayerPrefs.SetInt("freeBomb2selected", 0);
        select_watermelon.gameObject.SetActive(false);
        selected_watermelon.gameObject.SetActive(true);

        select_free.gameObject.SetActive(true);
        selected_free.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("GranadaUnlocked") == 1)
        {
            select2_free.gameObject.SetActive(true);
            selected2_free.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("blueBombPurchased") == 1)
        {
            select_blue.gameObject.SetActive(true);
            selected_blue.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("yellowBombPurchased") == 1)
        {
            select_yellow.gameObject.SetActive(true);
            selected_yellow.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("redBombPurchased") == 1)
        {
            select_red.gameObject.SetActive(true);
            selected_red.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1)
        {
            select_singleTNT.gameObject.SetActive(true);
            selected_singleTNT.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1)
        {
            select_doubleTNT.gameObject.SetActive(true);
            selected_doubleTNT.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Clearing RAdWatched is what stops Update's unlock block. "GranadaUnlocked" stays at 1, so
    /// the unlock itself is kept. The delay runs in scaled time, so it does not end while
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator resetADstatus()
    {
        yield return new WaitForSeconds(2);
        ads.instance.RAdWatched = false;
    }


    /// <summary>
    /// Setting timeScale to 0 stops scaled time, including FixedUpdate and WaitForSeconds. None of
    /// the close methods here set it back, so the pause menu they return to is shown with time
    /// still at 0.
    /// </summary>
    public void OpenBombShop()
    {
        Time.timeScale = 0;
        bombShop.gameObject.SetActive(true);
        pauseMenu.gameObject.SetActive(false);

    }

    /// <summary>
    /// Moves from the first page to the second. Previous reverses it.
    /// </summary>
    public void Next()
    {
        bombShop.gameObject.SetActive(false);
        bombShopN.gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves from the second page to the third. PreviousLb reverses it.
    /// </summary>
    public void NextL()
    {
        bombShopN.gameObject.SetActive(false);
        bombShopL.gameObject.SetActive(true);
    }

    public void Previous()
    {
        bombShop.gameObject.SetActive(true);
        bombShopN.gameObject.SetActive(false);
    }

    public void PreviousL()
    {
        bombShopN.gameObject.SetActive(false);
        bombShopL.gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves from the third page back to the second.
    /// </summary>
    public void PreviousLb()
    {
        bombShopN.gameObject.SetActive(true);
        bombShopL.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each close method hides only the page it belongs to. It relies on the page swaps having left
    /// that page as the only active one.
    /// </summary>
    public void CloseShp()
    {
        bombShop.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
    }

    public void CloseShp2()
    {
        bombShopN.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
    }


    public void CloseShp3()
    {
        bombShopL.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
    }

}
