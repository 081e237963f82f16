using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// A gift chest; ChestClick refreshes it by showing its Collect button.
public class giftManager : MonoBehaviour
{
    public GameObject Collect;

    public void ChestClick()
    {
        Collect.SetActive(true);
    }
}
