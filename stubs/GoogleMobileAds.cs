// Stand-in for the Google Mobile Ads service: a load fills at once and a show raises the ad's
// events, with no network and nothing shown but a log line. MobileAds.noFill, which only tests
// set, makes every load fail.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static bool noFill;

		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected string unitId;
		bool loaded;

		protected void Load(string unitId)
		{
			this.unitId = unitId;
			if (MobileAds.noFill)
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				return;
			}
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Ad shown: " + GetType().Name + " " + unitId);
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Watched();
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void Watched() { }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string unitId) { this.unitId = unitId; }

		public void LoadAd(AdRequest request) { Load(unitId); }
	}

	public class RewardBasedVideoAd : Ad
	{
		static RewardBasedVideoAd instance;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

		public void LoadAd(AdRequest request, string adUnitId) { Load(adUnitId); }

		protected override void Watched()
		{
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			// Every reward is 1 of type coins in this stub, whereas the real SDK reports the
			// amount and type set for the ad unit.
			OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
		}
	}
}
