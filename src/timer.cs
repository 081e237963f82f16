using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
	public Text timerText;

	// Update is called once per frame
	void Update()
	{
		// Rounds to the nearest whole second each frame, so 4.5 shows as 4 and 4.6 as 5.
		timerText.text = "" + Mathf.Round(level2.countdown);
	}
}
