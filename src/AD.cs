/*
 * Loads a banner anchored at the top of the screen as soon as the component starts, and loads a
 * full-screen interstitial only when RequestInterstitial is called. Both ad objects are kept in
 * public fields, hook every lifecycle event to a handler that only prints a log line, and load
 * with a request built by createAdRequest. ShowInterstitial displays the interstitial only once it
 * reports loaded, so RequestInterstitial has to run before it and again after each showing.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Events;

public class AD : MonoBehaviour {
	public BannerView bannerView; 
	/// <summary>
	/// Null until RequestInterstitial first runs.
	/// </summary>
	public InterstitialAd interstitial;

	void Start () {
		// Only the banner is requested at start; the interstitial waits for an explicit call.
		RequestBanner ();
	}

	private void RequestBanner () {
		string adUnitId = "YOUR_AD_UNIT_ID";  

		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// Handlers are attached before LoadAd so that a load result cannot arrive before its
		// handler is subscribed.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}


	// Set up an interstitial ad

	public void RequestInterstitial () {
		string adUnitId = "YOUR_AD_UNIT_ID";  

		// An interstitial object is single use, so call this again to load another after one is
		// shown. The previous one is destroyed first.
		if (interstitial != null)
			interstitial.Destroy ();
		interstitial = new InterstitialAd (adUnitId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	/// <summary>
	/// Builds a new request on each call, so the banner and every interstitial get the same
	/// settings: two test devices, one keyword, gender, birthday, a child-directed flag of false
	/// and one custom extra.
	/// </summary>
	private AdRequest createAdRequest() {
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	/// <summary>
	/// Expects RequestInterstitial to have created the object; if loading has not finished, the
	/// call only logs a message and shows nothing.
	/// </summary>
	public void ShowInterstitial () {
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
		} else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}


	#region Banner callback handlers

	/// <summary>
	/// Each banner and interstitial handler only prints a line; the two failure handlers also print
	/// the message carried in the event args.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdOpened event received");
	}

	/// <summary>
	/// This handler and HandleInterstitialClosing are private, which still works because the +=
	/// subscriptions happen inside the class.
	/// </summary>
	void HandleAdClosing(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args) {
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args) {
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args) {
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args) {
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args) {
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion

}
