using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Another gift chest; everything comes from giftManager.
public class gf3 : giftManager
{
}
