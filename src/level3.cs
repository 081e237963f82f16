/*
 * Runs a level's bomb respawn loop. Start and each explosion without success call WaitToDropBomb,
 * which clears blast.hasExploded, waits 1.5 seconds, mutes the respawn sound and spawns a new
 * bomb1 at bomb1Pos. FixedUpdate watches the shared blast and sucessIndicator flags, showing the
 * wave effect and sounds on an explosion and the won panel once the bomb succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class level3 : MonoBehaviour

{

    bool Iscreated1;
    
    public GameObject waveFX;

    public GameObject won;
    [Header ("SFX")]
    public AudioSource HrespawnSFX;
   

    [Header("Bombs")]


    public GameObject bomb1;
    public Transform bomb1Pos;




    private GameObject bomb1Clone;

       

    // Use this for initialization
    void Start()

    {
        HrespawnSFX.enabled = true;

      StartCoroutine("WaitToDropBomb",1);
     



    }

    void FixedUpdate()
    {




            // WaitToDropBomb clears hasExploded before its first wait, so one explosion starts one
            // drop.
            if (blast.hasExploded && !sucessIndicator.instance.bomb1sucess)
            {
                waveFX.SetActive(true);
              HrespawnSFX.enabled = true;
              blast.blastSound = true;
            GetComponent<AudioSource>().enabled = true;

            StartCoroutine("WaitToDropBomb", 1);
            }
            if (sucessIndicator.instance.bomb1sucess)
        {
            waveFX.SetActive(true);
            blast.blastSound = true;
          won.SetActive(true);

        }

        if (blast.blastSound)
        {
            waveFX.SetActive(true);
            GetComponent<AudioSource>().enabled = true;

        }


    }

    

    IEnumerator WaitToDropBomb()
    {

        blast.hasExploded = false;
        if (!Iscreated1)
        {
            yield return new WaitForSeconds(1.5f);
            HrespawnSFX.enabled = false;
            Iscreated1 = false;
            
            // Each drop spawns a new copy; bomb1Clone holds only the most recent one.
            bomb1Clone = Instantiate(bomb1, bomb1Pos.position, bomb1Pos.rotation);
            

        }


    }


}
