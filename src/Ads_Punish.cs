/*
 * Persists across scene loads and, every frame, reports two achievements at full progress once
 * their saved PlayerPrefs conditions hold and the social user is signed in. It also shows a Unity
 * Ads video once other code has raised the static blastedTimes counter to 5.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads_Punish : MonoBehaviour
{
	public static Ads_Punish instance;
	public static int blastedTimes;
	void Start()
	{
		// The object survives scene loads; instance points at the newest copy that ran Start.
		DontDestroyOnLoad(this);
		instance = this;
	}

	// Update is called once per frame
	void Update()
	{
		// Checked every frame, so progress is reported again on every frame for as long as the
		// conditions hold.
		if (PlayerPrefs.GetInt("blueBombPurchased") == 1 && PlayerPrefs.GetInt("yellowBombPurchased") == 1 && PlayerPrefs.GetInt("redBombPurchased") == 1 && PlayerPrefs.GetInt("SingleTNTBombPurchased") == 1 && PlayerPrefs.GetInt("DoubleTNTBombPurchased") == 1 && PlayerPrefs.GetInt("WaterMelonBombPurchased") == 1 && Social.localUser.authenticated)
		{
			string achievementID = "ACHIEVEMENT_ID_ALL_BOMBS";
			double progress = 100;
			Social.ReportProgress(achievementID, progress, (bool success) => { });
		}
		if (PlayerPrefs.GetInt("RikaSaved") >= 10 && Social.localUser.authenticated)
		{
			string achievementID = "ACHIEVEMENT_ID_RIKA_SAVED";
			double progress = 100;
			Social.ReportProgress(achievementID, progress, (bool success) => { });
		}
		// An ad shows on exactly the fifth counted retry unless ads were removed; the count then
		// resets, so it repeats every 5.
		if (blastedTimes == 5 && PlayerPrefs.GetInt("removeads") != 1) { StartCoroutine("ShowAd", 1); blastedTimes = 0; Debug.Log("" + blastedTimes); }
	}
	/// <summary>
	/// If the video placement is not ready, nothing is shown and no later attempt is made.
	/// </summary>
	public void ShowNormalAd() { if (Advertisement.IsReady("video")) { Advertisement.Show("video"); } }
	/// <summary>
	/// Waits zero seconds, so ShowNormalAd is deferred by a single yield rather than called
	/// immediately.
	/// </summary>
	IEnumerator ShowAd() { yield return new WaitForSeconds(0f); ShowNormalAd(); }
}
