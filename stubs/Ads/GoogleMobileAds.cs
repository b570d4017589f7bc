// Stand-in for the Google Mobile Ads service (namespace GoogleMobileAds.Api): no ad network is
// reached. A load with an ad unit id succeeds at once; a shown ad prints that it shows and closes as
// the user would.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		readonly string name;
		AdSize(string name) { this.name = name; }
		public static readonly AdSize SmartBanner = new AdSize("smart banner");
		public override string ToString() { return name; }
	}

	public enum AdPosition { Top, Bottom }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Reward : EventArgs {
		public double Amount;
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		/// <summary>
		/// The load finishes inside the call, with OnAdLoaded or OnAdFailedToLoad firing before
		/// LoadAd returns, while the real SDK reports later over the network.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = Load(this, adUnitId, OnAdLoaded, OnAdFailedToLoad); }
		/// <summary>
		/// A load with an ad unit id succeeds; without one it fails.
		/// </summary>
		internal static bool Load(object ad, string adUnitId, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed) {
			if (string.IsNullOrEmpty(adUnitId)) {
				if (failed != null) { failed(ad, new AdFailedToLoadEventArgs { Message = "No ad unit id" }); }
				return false;
			}
			if (loaded != null) { loaded(ad, EventArgs.Empty); }
			return true;
		}
		public bool IsLoaded() { return loaded; }
		/// <summary>
		/// Releases the ad; it no longer shows.
		/// </summary>
		public void Destroy() { loaded = false; }
		public void Show() {
			if (!loaded) { return; }
			Console.WriteLine("AdMob interstitial shows");
			loaded = false;
			if (OnAdOpening != null) { OnAdOpening(this, EventArgs.Empty); }
			if (OnAdClosed != null) { OnAdClosed(this, EventArgs.Empty); }
		}
	}

	public class RewardBasedVideoAd {
		internal static RewardBasedVideoAd instance;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public static RewardBasedVideoAd Instance {
			get {
				if (instance == null) { instance = new RewardBasedVideoAd(); }
				return instance;
			}
		}
		public void LoadAd(AdRequest request, string adUnitId) {
			loaded = InterstitialAd.Load(this, adUnitId, OnAdLoaded, OnAdFailedToLoad);
		}
		public bool IsLoaded() { return loaded; }
		public void Show() {
			if (!loaded) { return; }
			Console.WriteLine("AdMob rewarded video shows");
			loaded = false;
			if (OnAdOpening != null) { OnAdOpening(this, EventArgs.Empty); }
			if (OnAdStarted != null) { OnAdStarted(this, EventArgs.Empty); }
			if (OnAdRewarded != null) { OnAdRewarded(this, new Reward { Amount = 1 }); }
			if (OnAdClosed != null) { OnAdClosed(this, EventArgs.Empty); }
		}
	}

	public class BannerView {
		readonly AdPosition position;
		/// <summary>
		/// The ad unit id and size are ignored, and the banner only prints where it would show,
		/// while the real one loads and draws an ad.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner shows at " + position); }
	}
}
