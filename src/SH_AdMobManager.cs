/*
 * Sets up AdMob for the scene: Awake requests an interstitial and logs whether one is ready, then
 * Start replaces any existing banner with a new large one, placed at the bottom in scenes whose
 * name contains "Level_" and at the top elsewhere.
 */
using UnityEngine;
using System;

public class SH_AdMobManager : MonoBehaviour
{
	void Awake()
	{
		AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
		bool isInterstitialReady = AdMobAndroid.isInterstitalReady();
		Debug.Log("is interstitial ready? " + isInterstitialReady);
	}
	// Use this for initialization
	void Start()
	{
		AdMobAndroid.destroyBanner();
		AdMobAndroid.init("YOUR_BANNER_AD_UNIT_ID");
		if (Application.loadedLevelName.Contains("Level_"))
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.AdBigBanner2, AdMobAdPlacement.bottomCentre);
			AdMobAndroid.hideBanner(false);
			AdMobAndroid.refreshAd();
		}
		else
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.AdBigBanner2, AdMobAdPlacement.topCentre);
			AdMobAndroid.hideBanner(false);
			AdMobAndroid.refreshAd();

		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
