/*
 * Wraps Google Mobile Ads in one persistent component. Start copies the inspector ad unit IDs and
 * the banner position into static fields, then requests an interstitial and a rewarded video for
 * each format that is switched on. The ad objects live in static fields, so the show methods and
 * the event handlers all work on the same objects no matter who calls them. When an interstitial
 * or rewarded video closes, a new load starts with the saved ID, so a fresh ad is prepared after
 * every impression.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class ShowAdmobMethods : MonoBehaviour {

	const string AD_TAG = "AdMob >> ";

	public string AndroidBannerID, AndroidInterstitialID, AndroidRewardedVideoID;
	public string IOSBannerID, IOSInterstitialID, IOSRewardedVideoID;

	public bool setupInterstitial,setupRewardedVideo,setupBanner;
	public BannerPostion bannerPosition;
	
	/// <summary>
	/// RequestInterstitial replaces this with a new object on every call. It stays null until the
	/// first request, so ShowAdmobInterstitial throws a NullReferenceException when
	/// setupInterstitial is off.
	/// </summary>
	public static GoogleMobileAds.Api.InterstitialAd interstitial;
	public static GoogleMobileAds.Api.BannerView bannerView;
	public static GoogleMobileAds.Api.RewardBasedVideoAd rewardedVideoAd;
	/// <summary>
	/// Start sets these once, and the close handlers read them again to reload the same ad unit.
	/// </summary>
	public static string bannerID, interstitialID,rewardedVideoID;
	public static AdPosition bannerAdPosition;

	public static ShowAdmobMethods instance
	{
		get
		{
			//If _instance hasn't been set yet, we grab it from the scene!
			//This will only happen the first time this reference is used.
			if(_instance == null)
			{
				// This returns null when no ShowAdmobMethods exists in the loaded scenes, and the
				// next line then throws, so the component must already be in a scene before any
				// static caller uses it.
				_instance = GameObject.FindObjectOfType<ShowAdmobMethods>();
				DontDestroyOnLoad (_instance.gameObject);
			}
			return _instance;
		}
	}

	private static ShowAdmobMethods _instance;
	
	void Awake()
	{
		//If I am the first instance, make me the Singleton
		if(_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			//If a Singleton already exists and you find
			//another reference in scene, destroy it!
			if(this != _instance)
				Destroy(this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		if (setupBanner) {
			bannerID = AndroidBannerID;
			// Only the ID and position are stored here; RequestBanner creates the banner later.
			bannerAdPosition = AdPosition.Top;
			if(bannerPosition == BannerPostion.Bottom) { bannerAdPosition = AdPosition.Bottom; }
		}
		if(setupInterstitial) {
			interstitialID = AndroidInterstitialID;
			// Loading starts at startup so an interstitial is usually ready before the first show
			// call.
			RequestInterstitial(interstitialID);
		}
		if(setupRewardedVideo)
		{
			rewardedVideoID = AndroidRewardedVideoID;
			RequestRewardedVideo(rewardedVideoID);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void LogDebug(string message) {
	}
	public static void RequestBanner() {
		if(instance.setupBanner)
		{
			// Each call builds a new BannerView and overwrites bannerView. bannerID and
			// bannerAdPosition must already have been set by Start.
			bannerView = new BannerView(bannerID, AdSize.SmartBanner, bannerAdPosition);
			// Create an empty ad request
			AdRequest request = new AdRequest.Builder().Build();
			// Load the banner with the request
			bannerView.LoadAd(request);
		}
	}
	public static void RequestInterstitial(string adUnitId) {
		// A fresh InterstitialAd is built for each request, because a Google Mobile Ads
		// interstitial object can be shown only once.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		// The load starts only after every handler is attached, so the loaded or failed event
		// cannot fire before a listener exists.
		interstitial.LoadAd(request);
	}
	public static void RequestRewardedVideo(string key)
	{
		AdRequest request = new AdRequest.Builder().Build();
		// RewardBasedVideoAd.Instance is one shared object, so each call to this method adds
		// another copy of every handler. The close handler reloads through LoadAd directly to
		// avoid that.
		rewardedVideoAd = RewardBasedVideoAd.Instance;
		rewardedVideoAd.OnAdLoaded += RewardedVideoAdLoaded;
		rewardedVideoAd.OnAdFailedToLoad += RewardedVideoAdFailedToLoad;
		rewardedVideoAd.OnAdOpening += RewardedVideoAdOpening;
		rewardedVideoAd.OnAdClosed += RewardedVideoAdClosed;
		rewardedVideoAd.OnAdLeavingApplication += RewardedVideoAdLeavingApplication;
		rewardedVideoAd.OnAdStarted += RewardedVideoAdStarted;
		rewardedVideoAd.OnAdRewarded += RewardedVideoAdRewarded;
		rewardedVideoAd.LoadAd(request, key);
	}
	public void ShowAdmobInterstitial() {
		// IsLoaded guards Show. With no ad ready this does nothing, so the Chartboost fallback
		// ends without showing any ad.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}
	public void ShowAdmobRewardedVideo() {
		if (rewardedVideoAd.IsLoaded()) {
			rewardedVideoAd.Show();
		}
	}
	/********************* Admob Listeners *************************************/
	public static void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialLoaded event received.");
	}

	public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialFailedToLoad event received with message: " + args.Message);
	}

	public static void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialOpened event received");
	}
	
	public static void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialClosing event received");
	}
	
	public static void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialClosed event received");
		// The closed ad is released before the next one is built.
		interstitial.Destroy();
		// RequestInterstitial builds and subscribes a new ad object, using the ID saved in Start.
		RequestInterstitial(interstitialID);
	}
	
	public static void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "InterstitialLeftApplication event received");
	}
	public static void RewardedVideoAdLeavingApplication(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "RewardedVideoAdLeavingApplication event received.");
	}
	public static void RewardedVideoAdClosed(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "RewardedVideoAdClosed event received.");
		// This reloads on the same shared instance, whose handlers are already attached, using the
		// ID saved in Start.
		rewardedVideoAd.LoadAd(new AdRequest.Builder().Build(), rewardedVideoID);
	}
	public static void RewardedVideoAdOpening(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "RewardedVideoAdOpening event received.");
	}
	public static void RewardedVideoAdLoaded(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "RewardedVideoAdLoaded event received.");
	}
	
	public static void RewardedVideoAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		LogDebug(AD_TAG + "Rewarded Video Failed to load: " + args.Message);
	}
	public static void RewardedVideoAdStarted(object sender, System.EventArgs args)
	{
		LogDebug(AD_TAG + "RewardedVideoAdStarted event received.");
	}
	
	public static void RewardedVideoAdRewarded(object sender, Reward reward)
	{
		LogDebug(AD_TAG + "RewardedVideoAdStarted event received with reward : " + reward.Amount);
	}
}
