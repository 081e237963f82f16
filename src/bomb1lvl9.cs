using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// lvl9's bomb: once it has landed, the newest bomb (instance) counts its own time and sets
/// lvl9.countdown to lvl9's live delay less that time, so extra time reaches the running countdown.
/// lvl9Blast/lvl9Blast1 do the exploding; lvl9 clears onGround on explosion.
/// </summary>
public class bomb1lvl9 : MonoBehaviour
{
    public static bomb1lvl9 instance;
    public bool onGround;
    float timeCounted;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        lvl9.countdown = lvl9.instance.delay;
    }

    void Update()
    {
        if (onGround && instance == this)
        {
            timeCounted += Time.deltaTime;
            lvl9.countdown = lvl9.instance.delay - timeCounted;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        onGround = true;
    }
}
