/*
 * Runs the Chartboost side of the ads. Start caches an interstitial for each screen whose setup
 * flag is on, plus one rewarded video under a named location. OnEnable and OnDisable attach and
 * detach this component's handlers on the Chartboost static events. showCharboostInterstitial
 * turns a screen tag string into a Chartboost location and shows the ad cached there; when none is
 * cached, it asks the ShowAdmobMethods singleton for its interstitial instead. When an
 * interstitial or the rewarded video closes, the close handlers cache a new one for the same
 * location.
 */
using UnityEngine;
using ChartboostSDK;

public class ShowCharboostMethods : MonoBehaviour {

	const string AD_TAG = "Chartboost >> ";

	/// <summary>
	/// The cache, check, show and close paths all rebuild the rewarded-video location from this
	/// string, so they always agree on it.
	/// </summary>
	public const string TAG_CB_REWARDED_VIDEO = "REWARDED_VIDEO";
	/// <summary>
	/// These are the screen tags a caller passes to showCharboostInterstitial, and each maps to one
	/// built-in location; for example "Mid" selects GameScreen and "Last" selects GameOver.
	/// </summary>
	public const string TAG_CB_LOCATION_LOADSCREEN = "Load"; 
	public const string TAG_CB_LOCATION_MAIN = "Main"; 
	public const string TAG_CB_LOCATION_GAMESCREEN = "Mid"; 
	public const string TAG_CB_LOCATION_GAMEOVER = "Last"; 
	public const string TAG_CB_LOCATION_PAUSE = "Pause"; 
	public const string TAG_CB_LOCATION_QUIT = "Quit"; 
	
	/// <summary>
	/// A flag left off means Start never caches that location, so hasInterstitial is false there
	/// and the call falls back to AdMob.
	/// </summary>
	public bool setupLoadScreen;
	public bool setupMainMenu;
	public bool setupGameScreen;
	public bool setupGameOver;
	public bool setupPauseMenu;
	public bool setupQuitMenu;
	public bool setupRewardedVideo;

	public static ShowCharboostMethods instance
	{
		get
		{
			//If _instance hasn't been set yet, we grab it from the scene!
			//This will only happen the first time this reference is used.
			if(_instance == null)
			{
				// This returns null when no ShowCharboostMethods exists in the loaded scenes, and
				// the next line then throws.
				_instance = GameObject.FindObjectOfType<ShowCharboostMethods>();
				DontDestroyOnLoad (_instance.gameObject);
			}
			return _instance;
		}
	}
	
	private static ShowCharboostMethods _instance;
	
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
	void OnEnable()
	{
		// Chartboost raises these static events on whatever handlers are attached. Subscribing
		// here and removing them in OnDisable stops a disabled or destroyed component, including a
		// duplicate that Awake destroys, from still receiving them.
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		// Called when the user dismisses an interstitial view.
		// param: CBLocation The location for the impression type.
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		
		// Called when the user selects an interstitial.
		// param: CBLocation The location for the impression type.
		Chartboost.didClickInterstitial += didClickInterstitial;
		
		// Called when an interstitial has been received, before it is presented on screen.
		// param: CBLocation The location for the impression type.
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		
		// Called before an interstitial will be displayed on the screen.
		// param: CBLocation The location for the impression type.
		// return: true to continue displaying the interstitial, false to abort the current interstitial.
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
	}
	
	void OnDisable()
	{
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
	}
	// Use this for initialization
	void Start () {
		// Caching at startup gives each enabled screen time to receive an ad before its first show
		// call.
		if(setupLoadScreen)
		{ Chartboost.cacheInterstitial(CBLocation.LevelStart); }
		if(setupMainMenu)
		{ Chartboost.cacheInterstitial(CBLocation.MainMenu); }
		if(setupGameScreen)
		{ Chartboost.cacheInterstitial(CBLocation.GameScreen); }
		if(setupGameOver)
		{ Chartboost.cacheInterstitial(CBLocation.GameOver); }
		if(setupPauseMenu)
		{ Chartboost.cacheInterstitial(CBLocation.Pause); }
		if(setupQuitMenu)
		{ Chartboost.cacheInterstitial(CBLocation.Quit); }

		if(setupRewardedVideo)
		{
			Chartboost.cacheRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO));}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LogDebug(string message) {
	}

	public void showCharboostRewardedVideo()
	{
		// The video shows only when one is cached; otherwise nothing happens and no AdMob rewarded
		// video is tried.
		if(Chartboost.hasRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO)))
		{
			Chartboost.showRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO));
		}
	}

	/// <summary>
	/// SceneLocation is compared with each tag using string.Equals, which is ordinal and
	/// case-sensitive, so "main" matches nothing. A null SceneLocation throws on the first Equals,
	/// and a tag that matches none of the six shows no ad.
	/// </summary>
	public void showCharboostInterstitial(string SceneLocation) {
		LogDebug (AD_TAG + "showCharboostInterstitial");
		// Every branch follows this pattern. For "Main", a cached MainMenu ad is shown; otherwise
		// the AdMob interstitial is tried, and that appears only if it has loaded.
		if (SceneLocation.Equals(TAG_CB_LOCATION_MAIN)) {
			if(Chartboost.hasInterstitial (CBLocation.MainMenu))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial mainmenu");
		Chartboost.showInterstitial (CBLocation.MainMenu);
			}
			else
			{
				ShowAdmobMethods.instance.ShowAdmobInterstitial();
				LogDebug (AD_TAG + "showCharboostInterstitial fails On Main");
			}
		}
		else if (SceneLocation.Equals(TAG_CB_LOCATION_LOADSCREEN)) {
			if(Chartboost.hasInterstitial (CBLocation.LevelStart))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial LevelStart");
				Chartboost.showInterstitial (CBLocation.LevelStart);
			}
			else
			{
				ShowAdmobMethods.instance.ShowAdmobInterstitial();
				LogDebug (AD_TAG + "showCharboostInterstitial fails showing Admob on LevelStart");
			}
		}
		else if (SceneLocation.Equals(TAG_CB_LOCATION_GAMESCREEN)) {
			if(Chartboost.hasInterstitial (CBLocation.GameScreen))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial GameScreen");
				Chartboost.showInterstitial (CBLocation.GameScreen);
			}
			else
			{
				ShowAdmobMethods.instance.ShowAdmobInterstitial();
				LogDebug (AD_TAG + "showCharboostInterstitial fails showing Admob on GameScreen");
			}
		}
		else if (SceneLocation.Equals(TAG_CB_LOCATION_GAMEOVER)) {
			if(Chartboost.hasInterstitial (CBLocation.GameOver))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial GameOver");
				Chartboost.showInterstitial (CBLocation.GameOver);
			}
			else
			{
				ShowAdmobMethods.instance.ShowAdmobInterstitial();
				LogDebug (AD_TAG + "showCharboostInterstitial fails showing Admob on Quit");
			}
		}
		else if (SceneLocation.Equals(TAG_CB_LOCATION_PAUSE)) {
			if(Chartboost.hasInterstitial (CBLocation.Pause))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial Pause");
				Chartboost.showInterstitial (CBLocation.Pause);
			}
			else
			{
				ShowAdmobMethods.instance.ShowAdmobInterstitial();
				LogDebug (AD_TAG + "showCharboostInterstitial fails showing Admob on Pause");
			}
		}
		else if (SceneLocation.Equals(TAG_CB_LOCATION_QUIT)) {
			// Unlike the other branches, with no cached Quit ad nothing is shown and AdMob is not
			// asked.
			if(Chartboost.hasInterstitial (CBLocation.Quit))
			{
				LogDebug (AD_TAG + "showCharboostInterstitial Quit");
				Chartboost.showInterstitial (CBLocation.Quit);
			}
		}
	}
	#region Charboost Intertitial
	void didFailToLoadInterstitial (CBLocation location, CBImpressionError error) {
		LogDebug(AD_TAG + "Failed To Load to Charboost Interstail " + error);
	}
	
	//To Load new Intertitial
	void didCloseInterstitial (CBLocation location) {
		// Only the location that just closed is recached, which leaves the other locations' cached
		// ads untouched. A location outside these six is not recached.
		LogDebug(AD_TAG + "in didCloseInterstitial");
		if(location.Equals(CBLocation.MainMenu)) {
			Chartboost.cacheInterstitial (CBLocation.MainMenu);
			LogDebug(AD_TAG + "in didCloseInterstitial MainMenu");
		}
		else if(location.Equals(CBLocation.LevelStart)) {
			Chartboost.cacheInterstitial (CBLocation.LevelStart);
			LogDebug(AD_TAG + "in didCloseInterstitial LevelStart");
		}
		else if(location.Equals(CBLocation.GameScreen)) {
			Chartboost.cacheInterstitial (CBLocation.GameScreen);
			LogDebug(AD_TAG + "in didCloseInterstitial GameScreen");
		}
		else if(location.Equals(CBLocation.GameOver)) {
			Chartboost.cacheInterstitial (CBLocation.GameOver);
			LogDebug(AD_TAG + "in didCloseInterstitial GameOver");
		}
		else if(location.Equals(CBLocation.Pause)) {
			Chartboost.cacheInterstitial (CBLocation.Pause);
			LogDebug(AD_TAG + "in didCloseInterstitial Pause");
		}
		else if(location.Equals(CBLocation.Quit)) {
			Chartboost.cacheInterstitial (CBLocation.Quit);
			LogDebug(AD_TAG + "in didCloseInterstitial Quit");
		}
	}
	void didCacheInterstitial (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Interstail Cached" + location);
	}
	void didClickInterstitial (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Interstail Clicked");
	}
	/// <summary>
	/// This always returns true, so every interstitial Chartboost is about to present is let
	/// through.
	/// </summary>
	bool shouldDisplayInterstitial (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Interstail should display");
		return true;
	}
	#endregion

	#region Charboost Rewarded Video
	void didFailToLoadRewardedVideo (CBLocation location, CBImpressionError error) {
		LogDebug(AD_TAG + "Failed To Load to Charboost Rewarded Video " + error);
	}
	void didCacheRewardedVideo (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Rewarded Video Cached" + location);
	}
	void didCompleteRewardedVideo (CBLocation location, int reward) {
		LogDebug(AD_TAG + "Completed Rewarded Video" + location + reward);
		if (location.Equals (CBLocation.locationFromName (TAG_CB_REWARDED_VIDEO))) {
		}
	}
	void didCloseRewardedVideo (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Video Closed" + location);
		// Only the named rewarded-video location is recached, from the same name Start used, so
		// the next showCharboostRewardedVideo call can find a video.
		if (location.Equals (CBLocation.locationFromName (TAG_CB_REWARDED_VIDEO))) {
			Chartboost.cacheRewardedVideo(CBLocation.locationFromName (TAG_CB_REWARDED_VIDEO));
		}
	}
	/// <summary>
	/// This always returns true, so a cached rewarded video is never blocked at display time.
	/// </summary>
	bool shouldDisplayRewardedVideo (CBLocation location) {
		LogDebug(AD_TAG + "Charboost Video should display");
		return true;
	}
	#endregion
}
