using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testAnim : MonoBehaviour
{
    public Animator animk;

    // Start is called before the first frame update
    void Start()
    {
        // Sets standup once, five seconds after Start; nothing here resets it.
        StartCoroutine("wait", 1);
    }
  
    IEnumerator wait()
    {
        yield return new WaitForSeconds(5f);
        animk.SetBool("standup",true);
       
    }
}
