// Stand-in for the ad networks (Heyzap, AdMob, Unity Ads) that the game calls through Admanager.
// It shows no ad: each call prints one line that names the ad.
using UnityEngine;

public static class Admanager
{
	public static void showHZpInterstitial()
	{
		Debug.Log("Admanager: Heyzap interstitial shown");
	}

	public static void ShowAdmobFull()
	{
		Debug.Log("Admanager: AdMob full-screen ad shown");
	}

	public static void AdmobLoad()
	{
		Debug.Log("Admanager: AdMob full-screen ad loaded");
	}

	public static void showUnityAds()
	{
		Debug.Log("Admanager: Unity Ads video requested");
	}
}
