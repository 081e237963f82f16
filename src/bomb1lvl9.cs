using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// lvl9's bomb: copies the delay into lvl9.countdown; the newest bomb (instance) counts it down once
/// it has landed. lvl9Blast/lvl9Blast1 do the exploding; lvl9 clears onGround on explosion.
/// </summary>
public class bomb1lvl9 : MonoBehaviour
{
    public static bomb1lvl9 instance;
    public bool onGround;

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
            lvl9.countdown -= Time.deltaTime;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        onGround = true;
    }
}
