// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), with no network: an ad loads at
// once unless its ad unit id is empty, raises the events that the game subscribes to, and what would
// appear on screen is written to the console.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) => Debug.Log("MobileAds initialized, app id " + appId);
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		readonly string text;
		public AdSize(int width, int height) => text = width + "x" + height;
		AdSize(string text) => this.text = text;

		public static readonly AdSize Banner = new AdSize(320, 50), IABBanner = new AdSize(468, 60),
			Leaderboard = new AdSize(728, 90), MediumRectangle = new AdSize(300, 250), SmartBanner = new AdSize("full-width");

		public override string ToString() => text;
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	/// <summary>What banners and interstitials share: the ad unit id, the events and the load.</summary>
	public abstract class Ad
	{
		protected readonly string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad(string adUnitId) => this.adUnitId = adUnitId;

		public virtual void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded)
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		public virtual void Destroy() => loaded = false;

		protected void Opened() => OnAdOpening?.Invoke(this, EventArgs.Empty);
	}

	public class BannerView : Ad
	{
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId)
		{
			this.size = size;
			this.position = position;
		}

		public override void LoadAd(AdRequest request)
		{
			base.LoadAd(request);
			if (loaded)
				Show();
		}

		public void Show() => Debug.Log(loaded ? $"Banner {adUnitId} shown, {size} at {position}" : "Banner not loaded: nothing shown");

		public void Hide() => Debug.Log("Banner hidden");

		public override void Destroy()
		{
			base.Destroy();
			Debug.Log("Banner destroyed");
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public bool IsLoaded() => loaded;

		/// <summary>Shows a loaded ad once; an ad that is not loaded shows nothing.</summary>
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("Interstitial " + adUnitId + " shown");
			Opened();
		}
	}
}
