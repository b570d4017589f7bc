/*
 * Checks the title screen, the back key and the ad scripts. Ads builds one object holding both ad
 * scripts. Its Chartboost script sets up the main menu, game screen and quit locations as the
 * flags say, and always sets up the rewarded video. Its AdMob script sets up all three formats.
 * The tests capture the console through Stage.Log to see which ad was shown.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Stage;

public class TitleScreenTests {
	static GameObject Ads(bool mainMenu, bool gameScreen, bool quit) {
		GameObject ads = Obj("ads");
		ShowCharboostMethods chartboost = ads.AddComponent<ShowCharboostMethods>();
		chartboost.setupMainMenu = mainMenu;
		chartboost.setupGameScreen = gameScreen;
		chartboost.setupQuitMenu = quit;
		chartboost.setupRewardedVideo = true;
		ShowAdmobMethods admob = ads.AddComponent<ShowAdmobMethods>();
		admob.setupInterstitial = admob.setupRewardedVideo = admob.setupBanner = true;
		admob.AndroidInterstitialID = "interstitial";
		admob.AndroidRewardedVideoID = "video";
		admob.AndroidBannerID = "banner";
		return ads;
	}

	[Fact]
	public void PlayFadesToTheMapAndTheMusicLivesOn() {
		Host.Start("mainscene");
		SoundMansger music = Music();
		GameObject play = Tool<MainScene>("play").gameObject;
		// The tap plays the button's sound and spawns the fade prefab under the music object.
		Host.Tap(play);
		Assert.True(play.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("fade(Clone)", music.transform.GetChild(0).name);
		Host.Run(0.9f);
		// The selection scene loads between 0.9 and 1.1 s after the tap.
		Assert.Equal("mainscene", SceneManager.GetActiveScene().name);
		Host.Run(0.2f);
		Assert.Equal("selectionscene", SceneManager.GetActiveScene().name);
		// The change of scene destroys the play button but keeps the music.
		Assert.True(music != null && play == null);
		// A second bgmusic made in the new scene is removed within 0.1 s, so the first one is
		// still the one found by name.
		SoundMansger second = Music();
		Host.Run(0.1f);
		Assert.True(second == null);
		Assert.Same(music, GameObject.Find("bgmusic").GetComponent<SoundMansger>());
	}

	[Fact]
	public void LinksOpenTheirPagesOnRelease() {
		Host.Start("mainscene");
		var log = Log();
		foreach (string name in new[] { "rate-us", "more-fun", "PrivacyPolicy", "other" }) {
			Host.Tap(Tool<morefun>(name).gameObject);
		}
		// Keeps only the "Opens" lines; "other" must open nothing, so three remain, in tap order.
		string[] opened = log.ToString().Split('\n').Where(l => l.StartsWith("Opens")).ToArray();
		Assert.Equal(3, opened.Length);
		Assert.Contains("/store/apps/details?id=", opened[0]);
		Assert.Contains("/store/apps/developer?id=", opened[1]);
		Assert.Contains("privacy", opened[2]);
	}

	[Fact]
	public void BackKeyShowsTheQuitPopupOrGoesBackOnAndroidOnly() {
		Host.Start("mainscene");
		Ads(false, false, true);
		GameObject popup = Obj("quitpopup");
		popup.SetActive(false);
		KeyBackClick keys = Obj("keys").AddComponent<KeyBackClick>();
		keys.quitPopup = popup;
		Host.Platform = RuntimePlatform.Android;
		var log = Log();
		// On Android, Back opens the quit popup and shows the quit interstitial; No hides the
		// popup and Yes quits.
		Host.Back();
		Assert.True(popup.activeInHierarchy);
		Assert.Contains("interstitial shows at Quit", log.ToString());
		keys.OnQuitPopupNoButtonClicked();
		Assert.False(popup.activeInHierarchy);
		keys.OnQuitPopupYesButtonClicked();
		Assert.True(Host.Quit);

		// In the other scenes Back goes to the given scene, but only once Platform is set to
		// Android again; the first press after Host.Start is expected to change nothing.
		foreach (var (from, to) in new[] { ("throatminigame", "throatscene"), ("dressupscene", "selectionscene") }) {
			Host.Start(from);
			Obj("keys").AddComponent<KeyBackClick>();
			Host.Back();
			Assert.Equal(from, SceneManager.GetActiveScene().name);
			Host.Platform = RuntimePlatform.Android;
			Host.Back();
			Assert.Equal(to, SceneManager.GetActiveScene().name);
		}
	}

	[Fact]
	public void EnteringAScreenShowsItsInterstitial() {
		foreach (var (scene, shown) in new[] { ("selectionscene", "Chartboost interstitial shows at Main Menu"),
				("handsplashscene", "Chartboost interstitial shows at Game Screen"),
				("throatscenesplash", "AdMob interstitial shows"), ("dressupscene", null) }) {
			Host.Start(scene);
			// With the game screen location off, throatscenesplash is expected to fall back to
			// AdMob; dressupscene logs no ad, so FirstOrDefault gives null.
			Ads(true, scene != "throatscenesplash", false);
			Obj("keys").AddComponent<KeyBackClick>();
			var log = Log();
			// No ad may show within 0.15 s, and one must show by 0.25 s.
			Host.Run(0.15f);
			Assert.DoesNotContain("shows", log.ToString());
			Host.Run(0.1f);
			Assert.Equal(shown, log.ToString().Split('\n').FirstOrDefault(l => l.Contains("shows")));
		}
	}

	[Fact]
	public void AdsAreCachedFromTheSetupFlagsAndAgainAfterEachClose() {
		Host.Start("mainscene");
		GameObject ads = Ads(true, false, false);
		Host.Run(0.1f);
		// Only the main menu was flagged, so only its location is cached.
		Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
		Assert.False(Chartboost.hasInterstitial(CBLocation.GameScreen));
		var log = Log();
		// Quit was not set up, so showing it logs nothing.
		ShowCharboostMethods.instance.showCharboostInterstitial("Quit");
		Assert.Equal("", log.ToString());
		ShowCharboostMethods.instance.showCharboostInterstitial("Main");
		Assert.Contains("shows at Main Menu", log.ToString());
		// Showing the main menu ad caches it again.
		Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
		var first = ShowAdmobMethods.interstitial;
		Assert.True(first.IsLoaded());
		ShowAdmobMethods.instance.ShowAdmobInterstitial();
		Assert.Contains("AdMob interstitial shows", log.ToString());
		// After it is shown, the AdMob interstitial is a new object that has already loaded.
		Assert.NotSame(first, ShowAdmobMethods.interstitial);
		Assert.True(ShowAdmobMethods.interstitial.IsLoaded());
	}

	[Fact]
	public void RewardedVideosShowAndComeBack() {
		Host.Start("mainscene");
		Ads(false, false, false);
		Host.Run(0.1f);
		var log = Log();
		// Each video is requested twice and must show both times, so each network reloads its
		// video after showing it.
		ShowCharboostMethods.instance.showCharboostRewardedVideo();
		ShowCharboostMethods.instance.showCharboostRewardedVideo();
		ShowAdmobMethods.instance.ShowAdmobRewardedVideo();
		ShowAdmobMethods.instance.ShowAdmobRewardedVideo();
		string[] lines = log.ToString().Split('\n');
		Assert.Equal(2, lines.Count(l => l == "Chartboost rewarded video shows at REWARDED_VIDEO"));
		Assert.Equal(2, lines.Count(l => l == "AdMob rewarded video shows"));
	}

	[Fact]
	public void BannerLoadsAtTheChosenPosition() {
		Host.Start("mainscene");
		Ads(false, false, false).GetComponent<ShowAdmobMethods>().bannerPosition = BannerPostion.Bottom;
		Host.Run(0.1f);
		var log = Log();
		// The bannerPosition set on the component before the run decides where the banner is
		// shown.
		ShowAdmobMethods.RequestBanner();
		Assert.Equal("AdMob banner shows at Bottom", log.ToString().Trim());
	}
}
