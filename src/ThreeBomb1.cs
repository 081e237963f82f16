using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ThreeBM1's bomb: once it has landed, the newest bomb (instance) counts its own time and sets
/// ThreeBM1.countdown to the live delay less that time, so extra time reaches the running countdown.
/// ThreeBlast1/2/3 do the exploding; ThreeBM1 clears onGround on explosion.
/// </summary>
public class ThreeBomb1 : MonoBehaviour
{
    public static ThreeBomb1 instance;
    public bool onGround;
    float timeCounted;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ThreeBM1.countdown = ThreeBM1.instance.delay;
    }

    void Update()
    {
        if (onGround && instance == this)
        {
            timeCounted += Time.deltaTime;
            ThreeBM1.countdown = ThreeBM1.instance.delay - timeCounted;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        onGround = true;
    }
}
