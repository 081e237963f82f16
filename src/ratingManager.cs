/*
 * Awake stores the component in instance. Subclasses inherit this same static field, so whichever
 * rating manager woke last is the one held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ratingManager : MonoBehaviour
{
    public static ratingManager instance;
    public GameObject awesomePanel;
    public GameObject welldonePanel;
    public GameObject nicePanel;

    void Awake()
    {
        instance = this;
    }
}
