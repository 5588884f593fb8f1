/*
 * Checks the menu scripts: the back buttons, the top bar's delayed refresh from saved data, the
 * gold notice threshold and the upgrade panel switch.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void BackButtonClosesPopupOrMenu()
	{
		Run("off Menues", "on UpgradeReqPopUp", "on QuickBoostPopUp", "call PopUpBackButton OnClick");
		Assert.False(On("UpgradeReqPopUp") || On("QuickBoostPopUp"));
		Assert.True(On("Menues") && On("TopBar"));

		Run("off Menues", "on GarageMenu", "call MenuBackButton OnClick");
		Assert.False(On("GarageMenu") || On("QuickBoostPopUp"));
		Assert.True(On("Menues"));

		// With currentmenuindex at atNoCoins_frm_Quickboost, going back from the garage is
		// expected to reopen QuickBoostPopUp rather than the main menus.
		Run("set MenuManager currentmenuindex atNoCoins_frm_Quickboost", "on GarageMenu", "call MenuBackButton OnClick");
		Assert.False(On("GarageMenu"));
		Assert.True(On("QuickBoostPopUp"));
	}

	[Fact]
	public void TopBarShowsTheSavedDataASecondAfterOpening()
	{
		Run("pref Coins 1234", "pref Gold 7", "pref Tokens 3", "pref CurrentLevel 2", "on TopBar", "wait 0.9");
		// The labels stay empty until about a second after TopBar opens: still blank at 0.9 s and
		// filled by 1.1 s.
		Assert.Equal("", Text("CoinsLabel"));
		Run("wait 0.2");
		Assert.Equal("1234", Text("CoinsLabel"));
		Assert.Equal("7", Text("GoldCoinsLabel"));
		Assert.Equal("3", Text("TokensLabel"));
		Assert.Equal("Coupe", Text("PlayerCarNameLabel"));
		Assert.Equal("12", Text("PlayerCarScoreLabel"));
		// CurrentLevel 2 selects levelselection_1, one below the level number.
		Assert.True(On("levelselection_1"));
		Assert.False(On("levelselection_0") || On("levelselection_2"));
	}

	[Fact]
	public void GoldNoticeShowsFromFiveGames()
	{
		// GameCount 4 keeps the notice hidden and 5 shows it, so the threshold is five games.
		Run("pref GameCount 4", "on TopBar");
		Assert.False(On("GoldNotification"));
		Run("off TopBar", "pref GameCount 5", "on TopBar");
		Assert.True(On("GoldNotification"));
	}

	[Fact]
	public void UpgradeItemShowsItsPanelOnly()
	{
		Run("on Upgrades_0", "call UpgradeItem_1 OnClick");
		Assert.True(On("Upgrades_1"));
		Assert.False(On("Upgrades_0") || On("Upgrades_2"));
		Assert.Equal(1, Get<MyCarUpgradeMenu>("CarUpgradeMenu").OnScreenUpgrade);
	}
}
