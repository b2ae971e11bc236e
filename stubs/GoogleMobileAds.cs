// Stand-in for the Google Mobile Ads plug-in: no ad is fetched. LoadAd loads at once; Show records
// the ad in Ad.shown, and an interstitial, loaded until shown, closes at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new (); }
		}
	}

	public class AdSize { public static AdSize Banner = new (); }

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class Ad {
		public static List<string> shown = new ();
		public EventHandler OnAdLoaded, OnAdClosed;
		public EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded;

		public void LoadAd (AdRequest request) {
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show () {
			if (loaded == true) {
				shown.Add (GetType ().Name);
				if (this is InterstitialAd) {
					loaded = false;
					OnAdClosed?.Invoke (this, EventArgs.Empty);
				}
			}
		}
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) { }
	}
}
