using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ThreeBM1's bomb: copies the delay into ThreeBM1.countdown; the newest bomb (instance) counts it
/// down once it has landed. ThreeBlast1/2/3 do the exploding; ThreeBM1 clears onGround on explosion.
/// </summary>
public class ThreeBomb1 : MonoBehaviour
{
    public static ThreeBomb1 instance;
    public bool onGround;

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
            ThreeBM1.countdown -= Time.deltaTime;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        onGround = true;
    }
}
