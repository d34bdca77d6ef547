/*
 * Requests an interstitial ad and shows a top banner when the object starts. ShowInterstitial
 * displays the interstitial only once it has loaded, and closing it starts a fresh request so
 * another one gets ready.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;  
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	bool hasShownAdOneTime;
	BannerView bannerview;
	InterstitialAd interstitial;

	void Start () 
	{
		RequestInterstitialAds ();
		showBannerad ();
	}

	public void ShowInterstitial()
	{
	
		// A call made before loading finishes does nothing and is not retried.
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
			Debug.Log ("SHOW AD XXX");
		}
	}
		

	private void RequestInterstitialAds()
	{
		string ad_unit_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		 interstitial = new InterstitialAd (ad_unit_ID);

		 AdRequest request = new AdRequest.Builder().Build ();

		// Each request builds a new interstitial and subscribes this handler to it, so the
		// reload-on-close loop carries on for every ad.
		interstitial.OnAdClosed += Interstitial_OnAdClosed;
		interstitial.LoadAd (request);

		Debug.Log ("AD LOADED XXX");

	}
	private void showBannerad()
	{
		string ad_unit_ID = "YOUR_BANNER_AD_UNIT_ID";

		AdRequest request = new AdRequest.Builder().Build ();
			
		var bannerview = new BannerView (ad_unit_ID, AdSize.Banner, AdPosition.Top);
		bannerview.LoadAd (request);
		Debug.Log ("SHOW banner");
		bannerview.Show ();
}
	 void Interstitial_OnAdClosed (object sender, EventArgs e)
	{
		RequestInterstitialAds ();
	}

}
