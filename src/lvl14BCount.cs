using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
/// <summary>
/// Counts bombs that reach this trigger; two counted bombs mark the level won.
/// </summary>
public class lvl14BCount : MonoBehaviour
{
    public static lvl14BCount instance;
    public static int bCount;
    public GameObject won;
    public GameObject pauseMenu;
    public GameObject pauseMenuB;
    public GameObject AdB;
    public GameObject retryB;
    public GameObject touchDisabler;
    GameObject counted;
    /// <summary>
    /// The collider is switched off on entry and back on after half a second, so one bomb touching
    /// it is counted once, not on every overlapping frame; the bomb last counted, still inside when
    /// the collider comes back on and enters again, is not counted twice.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bomb1" && other.gameObject != counted)
        {
            counted = other.gameObject;
            bCount++;
            Debug.Log("adasdadadafdaf");
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine("wait");
        }
    }
    void Update()
    {
        Debug.Log("" + bCount);

        // Exactly two; a third entry moves the count past 2 and the win block stops running, but
        // the panels it set stay on.
        if (bCount == 2)
        {
            Debug.Log("CONGO PLAYERONE");
            won.SetActive(true);
            pauseMenu.SetActive(false);
            retryB.SetActive(false);
            AdB.SetActive(false);
            touchDisabler.SetActive(true);
            Debug.Log("DONE last");
            // Progress is reported every frame while the count stays at 2; the empty callback
            // ignores the result.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100, success => { });
            }
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<BoxCollider>().enabled = true;
    }

}
