/*
 * Sets thisIslvl13 to true in Start, whatever value the inspector held.
 */
using UnityEngine;

public class ahcvmntTripleTrble : MonoBehaviour
{
	public bool thisIslvl13;
	void Start()
	{
		thisIslvl13 = true;
	}
}
