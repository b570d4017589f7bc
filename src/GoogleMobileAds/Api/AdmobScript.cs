/*
 * Declares project-wide publisher and banner-position enums. It also declares, inside the Google
 * Mobile Ads namespaces, enums and client interfaces for native template ads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public enum Publisher
{
	NORDENEX,
	RALROFEN,
	PRILEVIK,
	BELTAVIO,
	GARRIVAN
}

public enum BannerPostion {
	Top,
	Bottom
}

#pragma warning disable
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate,
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female,
	}
}

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// A client gives access to a template's assets by key, as text or image bytes, and records
	/// clicks and impressions.
	/// </summary>
	public interface ICustomNativeTemplateClient {
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}

	/// <summary>
	/// A loader takes an AdRequest and answers through exactly one of two events: a load failure or
	/// a loaded custom native template.
	/// </summary>
	public interface IAdLoaderClient {
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}
}
#pragma warning restore 
