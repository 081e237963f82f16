using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The rating panels of its level; everything comes from ratingManager.
public class ratingManagerIce : ratingManager
{
}
