// The start: the title screen, mainscene, on the stand-in host. Each word on the command line taps
// the object of that name, presses the back key (back) or the quit popup's buttons (yes, no), then
// runs a second of frames. With no words it taps play.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program {
	static void Main(string[] args) {
		Host.Start("mainscene");
		GameObject bgmusic = new GameObject("bgmusic");
		bgmusic.AddComponent<SoundMansger>().fadeout = Host.Prefab("fade");
		foreach (string name in new[] { "play", "more-fun", "rate-us", "PrivacyPolicy" }) {
			GameObject button = new GameObject(name);
			button.AddComponent<MainScene>();
			button.AddComponent<morefun>();
			button.AddComponent<AudioSource>();
			button.AddComponent<BoxCollider2D>();
		}
		GameObject ads = new GameObject("ads");
		ShowCharboostMethods chartboost = ads.AddComponent<ShowCharboostMethods>();
		chartboost.setupLoadScreen = chartboost.setupMainMenu = chartboost.setupGameScreen = true;
		chartboost.setupGameOver = chartboost.setupPauseMenu = chartboost.setupQuitMenu = chartboost.setupRewardedVideo = true;
		ShowAdmobMethods admob = ads.AddComponent<ShowAdmobMethods>();
		admob.setupInterstitial = admob.setupRewardedVideo = admob.setupBanner = true;
		admob.AndroidBannerID = "banner-unit";
		admob.AndroidInterstitialID = "interstitial-unit";
		admob.AndroidRewardedVideoID = "rewarded-video-unit";
		GameObject quitPopup = new GameObject("quitpopup");
		quitPopup.SetActive(false);
		KeyBackClick keyBack = new GameObject("keyback").AddComponent<KeyBackClick>();
		keyBack.quitPopup = quitPopup;
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Host.Platform = RuntimePlatform.Android;

		foreach (string word in args.Length == 0 ? new[] { "play" } : args) {
			Console.WriteLine("> " + word);
			if (word == "back") {
				Host.Back();
			} else if (word == "yes") {
				keyBack.OnQuitPopupYesButtonClicked();
			} else if (word == "no") {
				keyBack.OnQuitPopupNoButtonClicked();
			} else if (GameObject.Find(word) != null) {
				Host.Tap(GameObject.Find(word));
			} else {
				Console.WriteLine("Nothing named " + word + " is on the screen");
			}
			Host.Run(1);
			Console.WriteLine("Quit popup: " + (quitPopup.activeInHierarchy ? "shown" : "hidden"));
			Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
			if (Host.Quit) { break; }
		}
	}
}
