/*
 * Shows a banner and an interstitial ad and links their load events together. Start keeps this
 * object across scene loads, stores it in Instance, creates both ads, wires the handlers and then
 * loads scene 1. When isAdActive is true, a failed load is retried at once, a loaded ad is shown
 * immediately, and closing the interstitial reloads the banner. When the flag is false, every
 * handler and public method does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using GoogleMobileAds;

public class AdMob : MonoBehaviour {

	public InterstitialAd interstitial;
	public BannerView bannerView;
	public bool isAdActive ;
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static AdMob Instance { get; set; }
	// Use this for initialization
	void Start () {

		DontDestroyOnLoad(this);
		Instance = this;
		bannerView = new BannerView ("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		interstitial = new InterstitialAd ("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
		bannerView.OnAdFailedToLoad += HandleBannerFailedToLoad ;
		bannerView.OnAdLoaded += HandleAdBannerLoaded ;
		interstitial.OnAdFailedToLoad += HandleAdFailedToLoad ;
		interstitial.OnAdLoaded += HandleAdInterstitialLoaded;
		interstitial.OnAdClosed += HandleAdInterstitialClosed;
		SceneManager.LoadScene (1);

	}

	void HandleAdInterstitialClosed (object sender, System.EventArgs e)
	{
		if (isAdActive == true) {
			if (bannerView == null) {
				bannerView = new BannerView ("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
			}
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
	}

	void HandleAdFailedToLoad(object sender,AdFailedToLoadEventArgs e)
	{
		if (isAdActive == true) {
			interstitial.LoadAd (new AdRequest.Builder ().Build ());
		}
	}

	void HandleAdInterstitialLoaded (object sender, System.EventArgs e)
	{

		if (isAdActive == true) {
			interstitial.Show ();
		}

	}


	public void HandleBannerFailedToLoad(object sender,System.EventArgs args)
	{
		if (isAdActive == true) { 
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
	}

	void HandleAdBannerLoaded(object sender,System.EventArgs args)
	{
		if (isAdActive == true) { 
			bannerView.Show ();
		}
	}

	/// <summary>
	/// Shows the interstitial only if a load has finished, and shows the banner whenever one
	/// exists.
	/// </summary>
	public void showAd()
	{
		if (isAdActive == true) { 
		
		if (interstitial.IsLoaded () == true) {
			interstitial.Show ();
		} 
		if (bannerView != null) {
			bannerView.Show ();
		}
		}

	}

	/// <summary>
	/// Creates an interstitial if the field is null, then requests a new ad for it.
	/// </summary>
	public void newRequest()
	{

		if (isAdActive == true) {
			if (interstitial == null) {

				interstitial = new InterstitialAd ("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
			}
			interstitial.LoadAd (new AdRequest.Builder ().Build ());
		}
	}
}
