/*
 * Loads and shows Google Mobile Ads rewarded videos and turns a completed video into in-game
 * collectibles. Start initializes the SDK, subscribes this component's handlers to the shared
 * RewardBasedVideoAd instance and requests a first video. ShowRewardBasedVideo shows a loaded
 * video or else only starts a load, and each close queues the next load. The reward handler starts
 * a coroutine that nearly freezes game time for one real second and then sets RAdWatched. It also
 * adds to rotateCollectible.rikasCollected depending on flags read from the level classes.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class ads : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake by every copy, so it points at the most recently awakened one.
	/// </summary>
	public static ads instance = null;
	static string outputMessage = string.Empty;
	/// <summary>
	/// Becomes true only when the post-reward Pause coroutine finishes; nothing here sets it back
	/// to false.
	/// </summary>
	public bool RAdWatched;

	RewardBasedVideoAd rewardBasedVideo;
	float deltaTime = 0.0f;



	public void Awake()
	{
		instance = this;
		// FindObjectsOfType counts this component too, so a count above 1 means another copy
		// already exists and this GameObject is removed.
		if (FindObjectsOfType(GetType()).Length > 1) { Destroy(gameObject); }
	}

	public static string OutputMessage { set { outputMessage = value; } }
	public void Start()
	{
		string appId = "ca-app-pub-0000000000000000~0000000000";
		MobileAds.Initialize(appId);
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
		RequestRewardBasedVideo();

	}

	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	private void RequestRewardBasedVideo()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		AdRequest request = new AdRequest.Builder().Build();
		this.rewardBasedVideo.LoadAd(request, adUnitId);
	}

	public void ShowRewardBasedVideo()
	{
		// When no video is loaded, this call shows nothing and only starts a load, so a later call
		// can show it.
		if (this.rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			RequestRewardBasedVideo();
		}
	}

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print(
			"HandleRewardBasedVideoFailedToLoad event received with message: "
							 + args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		// Requesting again after every close means a later ShowRewardBasedVideo can show at once
		// instead of only starting a load.
		RequestRewardBasedVideo();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		// Pause runs as a coroutine, so the collectible update below happens immediately, before
		// RAdWatched is set.
		StartCoroutine(Pause(1));
		if (ShopManager.instance.GranadaAdWathced)
		{
			rotateCollectible.rikasCollected += 0;
		}
		// Example: if level2.bPrintClicked is true the count stays the same; with every listed
		// flag false it rises by 2.
		if (level2.bPrintClicked || level2.timeIncreaseClicked || lvl9.bPrintClicked || lvl9.timeIncreaseClicked || lvl10.bPrintClicked || lvl10.timeIncreaseClicked || ThreeBM1.bPrintClicked || ThreeBM1.timeIncreaseClicked) { rotateCollectible.rikasCollected += 0; }
		else
		{
			rotateCollectible.rikasCollected += 2;
		}
	}


	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}

	// The video is one object that outlives scenes, so this copy's handlers come off it when the
	// copy goes; a reloaded scene's copy is then the only one rewarded.
	void OnDestroy()
	{
		RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
		video.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		video.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		video.OnAdOpening -= HandleRewardBasedVideoOpened;
		video.OnAdStarted -= HandleRewardBasedVideoStarted;
		video.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		video.OnAdClosed -= HandleRewardBasedVideoClosed;
		video.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
	}
	private IEnumerator Pause(int p)
	{
		// Time scale is set near zero rather than to zero, and the loop measures
		// realtimeSinceStartup because scaled time barely advances; the end time is fixed at one
		// real second after the start.
		Time.timeScale = 0.00001f;
		var pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		// Restores a scale of exactly 1, not whatever value was in effect before the pause.
		Time.timeScale = 1;
		RAdWatched = true;
	}
}
