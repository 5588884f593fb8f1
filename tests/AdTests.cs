/*
 * Exercises the Garage scene's ad flow: the interstitial shown at start, rewarded videos crediting
 * coins, gold and tokens, the popup's blockers when no video fills, the three-game gate on gold,
 * and the popup's back and exchange buttons. Each test drives the scene with strings in Program's
 * command syntax and asserts on prefs, objects and components. MobileAds.noFill is static, so a
 * test that sets it must set it back.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
	[Fact]
	public void FirstInterstitialIsShownAtStart()
	{
		// Console output is captured because the stub's Debug.Log, which Ad.Show uses, writes to
		// Console; finally restores it even if Start throws.
		var output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { Program.Start(); }
		finally { Console.SetOut(output); }
		// Ad.Show logs its type name and unit id; interstitial-unit is the FullScreenID that Scene
		// sets.
		Assert.Contains("Ad shown: InterstitialAd interstitial-unit", log.ToString());
		Assert.True(Get<AddManager>("AddManager").IsInterstisialsAdReady);
	}

	[Fact]
	public void RewardedVideosCreditSilverGoldAndTokens()
	{
		Run("on TopBar", "on VideoAddViewPopUp", "call VideoAddViewPopUp ShowSilverRewardVideo");
		int coins = PlayerPrefs.GetInt("Coins");
		Assert.InRange(coins, 600, 998);
		Assert.Equal("" + coins, Text("CoinLabel"));
		Assert.Equal("" + coins, Text("CoinsLabel"));
		Assert.True(On("SilverIcon") && On("RewardCollectedMenu"));
		Assert.False(On("GoldIcon") || On("TokenIcon") || On("RewardMenu"));

		Run("call VideoAddViewPopUp ShowTokenRewardVideo");
		Assert.Equal(1, PlayerPrefs.GetInt("Tokens"));
		Assert.Equal("1", Text("CoinLabel"));
		Assert.True(On("TokenIcon"));
		Assert.False(On("SilverIcon"));

		Run("call VideoAddViewPopUp RewardCollectedBack", "pref GameCount 3", "call VideoAddViewPopUp ShowGoldRewardVideo");
		Assert.Equal(2, PlayerPrefs.GetInt("Gold"));
		// Watching the gold video is expected to drop GameCount from 3 to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("GameCount"));
		Assert.Equal("2", Text("CoinLabel"));
		Assert.True(On("GoldIcon"));
		Assert.False(On("TokenIcon"));

		// Each video grants its own reward, whatever the one before it was.
		Run("call VideoAddViewPopUp ShowTokenRewardVideo", "call VideoAddViewPopUp ShowSilverRewardVideo");
		Assert.Equal(2, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(2, PlayerPrefs.GetInt("Tokens"));
		Assert.InRange(PlayerPrefs.GetInt("Coins"), coins + 600, coins + 998);
	}

	[Fact]
	public void PopupWithNoVideoBlocksTheButtonsAndChecksAgain()
	{
		// The one video that filled is watched, and no other fills.
		MobileAds.noFill = true;
		Run("on VideoAddViewPopUp", "call VideoAddViewPopUp ShowSilverRewardVideo");
		Assert.True(On("VideoNotAvailDes") && On("SilverButtonBlocker") && On("TokenButtonBlocker"));
		Assert.False(Get<UIButton>("SilverRewardButton").isEnabled);
		MobileAds.noFill = false;
		// Together these waits bound the reload: no video after 3 s, one by 3.2 s.
		Run("wait 3");
		Assert.False(RewardBasedVideoAd.Instance.IsLoaded());
		Run("wait 0.2");
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		// A further 3.1 s is allowed before the button is expected enabled again.
		Run("wait 3.1");
		Assert.True(Get<UIButton>("SilverRewardButton").isEnabled);
		Assert.False(On("SilverButtonBlocker"));
	}

	[Fact]
	public void GoldStaysLockedBelowThreeGames()
	{
		Run("on VideoAddViewPopUp");
		Assert.True(On("GoldCollected") && On("GoldButtonBlocker"));
		Assert.False(Get<UIButton>("GoldRewardButton").isEnabled);
		Assert.True(Get<UIButton>("SilverRewardButton").isEnabled);
		Run("pref GameCount 3", "call VideoAddViewPopUp RewardCollectedBack");
		Assert.True(On("GoldNotCollected"));
		Assert.False(On("GoldCollected") || On("GoldButtonBlocker"));
		Assert.True(Get<UIButton>("GoldRewardButton").isEnabled);
	}

	[Fact]
	public void GoBackRestoresTheGarageOrTheCriminalMenu()
	{
		// currentmenuindex is set by enum member name through the set command.
		Run("off Menues", "set MenuManager currentmenuindex atGarageMenu", "on VideoAddViewPopUp", "call VideoAddViewPopUp GoBack");
		Assert.True(On("Menues") && On("TopBar") && On("Rig_Cam"));
		Assert.False(On("Menu_Cam") || On("VideoAddViewPopUp"));

		Run("set MenuManager currentmenuindex atCriminalMenu", "on Diffi_Score_Prnt", "on RaceSubMenu", "on VideoAddViewPopUp", "call VideoAddViewPopUp GoBack");
		Assert.True(On("CriminalMenu"));
		Assert.False(On("Diffi_Score_Prnt") || On("RaceSubMenu") || On("VideoAddViewPopUp"));
	}

	[Fact]
	public void ExchangeMenusOpenAndThePopupCloses()
	{
		Run("on TopBar", "on VideoAddViewPopUp", "call VideoAddViewPopUp ShowGoldExchangeMenu");
		Assert.True(On("GoldExchangeMenu"));
		Assert.False(On("Menues") || On("TopBar") || On("MyContent"));
		// The popup closes only after a short delay, five 0.02 s frames here.
		Run("wait 0.1");
		Assert.False(On("VideoAddViewPopUp"));
		Run("on VideoAddViewPopUp", "call VideoAddViewPopUp ShowSilverExchangeMenu", "wait 0.1");
		Assert.True(On("SilverExchangeMenu"));
		Assert.False(On("VideoAddViewPopUp"));
	}
}
