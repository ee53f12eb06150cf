// Stand-in for the mobile ad service: banners and interstitials print what the phone would show;
// an interstitial fills at once when loaded.
using System;
using UnityEngine;

public class UM_AdManager : SA_Singleton<UM_AdManager> {
	public static event Action OnInterstitialLoaded = delegate {};
	public static event Action OnInterstitialLoadFail = delegate {};
	public static event Action OnInterstitialClosed = delegate {};

	public bool IsInited;
	int lastBannerId;
	bool interstitialLoaded;

	public void Init () {
		IsInited = true;
		Console.WriteLine ("[ads] init");
	}

	public int CreateAdBanner (TextAnchor anchor) {
		lastBannerId++;
		Console.WriteLine ("[ads] banner " + lastBannerId + " created at " + anchor);
		return lastBannerId;
	}

	public void ShowBanner (int id) {
		Console.WriteLine ("[ads] banner " + id + " shown");
	}

	public void DestroyBanner (int id) {
		Console.WriteLine ("[ads] banner " + id + " removed");
	}

	/// <summary>
	/// Loads instantly and never fails, unlike real asynchronous interstitials.
	/// </summary>
	public void LoadInterstitialAd () {
		interstitialLoaded = true;
		Console.WriteLine ("[ads] interstitial loaded");
		OnInterstitialLoaded ();
	}

	public void ShowInterstitialAd () {
		if (!interstitialLoaded) {
			Console.WriteLine ("[ads] no interstitial loaded");
			return;
		}
		interstitialLoaded = false;
		Console.WriteLine ("[ads] interstitial shown");
		OnInterstitialClosed ();
	}

	public void StartInterstitialAd () {
		LoadInterstitialAd ();
		ShowInterstitialAd ();
	}
}
