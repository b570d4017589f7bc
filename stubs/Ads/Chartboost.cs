// Stand-in for the Chartboost ad service (namespace ChartboostSDK): no ad network is reached. A cached
// location shows its ad at once, as printed text, and closes it as the user would.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {

	public enum CBImpressionError { NoAdFound }

	public class CBLocation {
		readonly string name;
		CBLocation(string name) { this.name = name; }

		public static readonly CBLocation LevelStart = new CBLocation("Level Start");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		public static readonly CBLocation GameScreen = new CBLocation("Game Screen");
		public static readonly CBLocation GameOver = new CBLocation("Game Over");
		public static readonly CBLocation Pause = new CBLocation("Pause");
		public static readonly CBLocation Quit = new CBLocation("Quit");

		public static CBLocation locationFromName(string name) { return new CBLocation(name); }
		public override bool Equals(object other) { return other is CBLocation && ((CBLocation)other).name == name; }
		public override int GetHashCode() { return name.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public static class Chartboost {
		static HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static HashSet<CBLocation> videos = new HashSet<CBLocation>();

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;

		internal static void Reset() {
			interstitials.Clear();
			videos.Clear();
		}

		/// <summary>
		/// Caching ends inside the call, with didCacheInterstitial firing before it returns, while
		/// the real SDK loads over the network and reports later.
		/// </summary>
		public static void cacheInterstitial(CBLocation location) {
			interstitials.Add(location);
			if (didCacheInterstitial != null) { didCacheInterstitial(location); }
		}
		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }
		public static void showInterstitial(CBLocation location) {
			if (!interstitials.Contains(location)) {
				if (didFailToLoadInterstitial != null) { didFailToLoadInterstitial(location, CBImpressionError.NoAdFound); }
				return;
			}
			if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location)) { return; }
			Console.WriteLine("Chartboost interstitial shows at " + location);
			interstitials.Remove(location);
			if (didCloseInterstitial != null) { didCloseInterstitial(location); }
		}

		public static void cacheRewardedVideo(CBLocation location) {
			videos.Add(location);
			if (didCacheRewardedVideo != null) { didCacheRewardedVideo(location); }
		}
		public static bool hasRewardedVideo(CBLocation location) { return videos.Contains(location); }
		public static void showRewardedVideo(CBLocation location) {
			if (!videos.Contains(location)) {
				if (didFailToLoadRewardedVideo != null) { didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound); }
				return;
			}
			if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location)) { return; }
			Console.WriteLine("Chartboost rewarded video shows at " + location);
			videos.Remove(location);
			// The reward is always 1 and the video closes within the call, while the real SDK
			// plays the video and reports only when the user finishes.
			if (didCompleteRewardedVideo != null) { didCompleteRewardedVideo(location, 1); }
			if (didCloseRewardedVideo != null) { didCloseRewardedVideo(location); }
		}
	}
}
