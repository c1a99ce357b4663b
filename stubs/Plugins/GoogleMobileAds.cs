// Stand-in for the Google Mobile Ads (AdMob) plug-in: an interstitial that loads at once, prints
// when shown, and is closed by the user straight away.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd {
		bool loaded;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Destroy() { loaded = false; }

		/// <summary>Shows a loaded ad, which is then used up; the user closes it at once.</summary>
		public void Show() {
			if (!loaded) return;
			loaded = false;
			Host.Print("ad: admob interstitial");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
