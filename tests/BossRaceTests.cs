/*
 * Checks the boss race menu. Each test seeds saved values and scene fields through Run lines,
 * opens BossRaceMenu, and reads the labels, the active objects and the static MissionManager
 * fields that the Play and popup handlers write. The default Coupe's car score of 12 drives most
 * cases. Against a ride of 16 it calls for an upgrade, a raised C_CarScore lets the race start at
 * once, and a CurrentLevel of 2 asks for another car.
 */
using UnityEngine;
using Xunit;

public class BossRaceTests : SceneTest
{
	[Fact]
	public void ScreenShowsTheSavedOpponentItsHurdleAndLocks()
	{
		Run("pref CurrentLevel 1", "pref Level_1_CurrentOponent 2", "pref isLevel_1_Boss_0_Beated 1", "on BossRaceMenu");
		Assert.Equal("Rival 1-2", Text("OponentName"));
		Assert.Equal("Ride 1-2", Text("RideName"));
		Assert.Equal("27", Text("Age"));
		Assert.Equal("Profession 1-2", Text("Profession"));
		Assert.Equal("Style 1-2", Text("DriveStyle"));
		Assert.Equal("50", Text("Strength"));
		Assert.Equal("700", Text("RideScore"));
		// Ride 16 against the car's 12: a gap of 4 is hardness 1.
		Assert.True(On("_1_lvl_hurdle"));
		Assert.False(On("_0_lvl_hurdle") || On("_2_lvl_hurdle") || On("_3_lvl_hurdle"));
		Assert.False(On("Lock_0"));
		Assert.True(On("Lock_1"));
		Assert.False(On("Lock_2"));
		Assert.True(On("Lock_3"));
		Assert.False(On("Car_0"));
	}

	[Fact]
	public void HardnessFollowsTheGapBetweenRideAndCar()
	{
		// Opponent 9's ride stays fixed, so only the car score moves the hurdle: 37 gives hardness
		// 0, 27 gives 2 and 26 gives 3, so a weaker car meets a harder hurdle.
		Run("pref Level_1_CurrentOponent 9", "set CarsManager C_CarScore 37", "on BossRaceMenu");
		Assert.True(On("_0_lvl_hurdle"));
		// The menu is reopened after each score change, and that is when the hurdle is expected to
		// refresh.
		Run("off BossRaceMenu", "set CarsManager C_CarScore 27", "on BossRaceMenu");
		Assert.True(On("_2_lvl_hurdle"));
		Run("off BossRaceMenu", "set CarsManager C_CarScore 26", "on BossRaceMenu");
		Assert.True(On("_3_lvl_hurdle"));
	}

	[Fact]
	public void BossRaceWithTheRightCarAndNoUpgradeStartsAsAWin()
	{
		// A car score of 30 against the ride's 16 needs no upgrade, so PlayBossRace writes the
		// race setup at once; the 700 reward equals this opponent's RideScore label.
		Run("pref Level_1_CurrentOponent 2", "set CarsManager C_CarScore 30", "on BossRaceMenu", "call BossRaceMenu PlayBossRace");
		Assert.True(MissionManager.isWin);
		Assert.Equal("BossRace", MissionManager.RaceType);
		Assert.Equal(1, MissionManager.PlayerLevel);
		Assert.Equal(1, MissionManager.SelectedSeason);
		Assert.Equal(2, MissionManager.CurrentOponent);
		Assert.Equal(2, MissionManager.EnemyIndex);
		Assert.Equal(16, MissionManager.EnemyCarScore);
		Assert.Equal(700, MissionManager.RaceReward);
		Assert.Equal(100, MissionManager.VinylReward);
		Assert.Equal("Coupe", MissionManager.PlayerCarName);
		Assert.False(On("Menues") || On("Menu_Cam"));
	}

	[Fact]
	public void UpgradeNeededAsksFirstThenRacesAsALossOrUpgrades()
	{
		// With the default score of 12, the race waits behind UpgradeReqPopUp and no RaceType is
		// written yet.
		Run("pref Level_1_CurrentOponent 2", "on BossRaceMenu", "call BossRaceMenu PlayBossRace");
		Assert.True(On("UpgradeReqPopUp"));
		Assert.Null(MissionManager.RaceType);
		Run("call BossRaceMenu NoThanks");
		Assert.False(On("UpgradeReqPopUp"));
		Run("call BossRaceMenu PlayBossRace");
		Assert.False(MissionManager.isWin);
		Assert.Equal("BossRace", MissionManager.RaceType);

		// RaceType and isWin are first set to other values so the checks below show that
		// RaceAnyway itself wrote them.
		Run("set MissionManager RaceType none", "set MissionManager isWin true", "on UpgradeReqPopUp", "call BossRaceMenu RaceAnyway");
		Assert.False(On("UpgradeReqPopUp"));
		Assert.False(MissionManager.isWin);
		Assert.Equal("BossRace", MissionManager.RaceType);
		Assert.Equal(2, MissionManager.CurrentOponent);

		// RaceMenu is switched on only to show that UpgradeCar hides it, along with the popup and
		// the boss menu.
		Run("on UpgradeReqPopUp", "on RaceMenu", "call BossRaceMenu UpgradeCar");
		Assert.False(On("UpgradeReqPopUp") || On("BossRaceMenu") || On("RaceMenu"));
		Assert.True(On("CarUpgradeMenu"));
		Assert.Equal(MenuIndex.atUpg_frm_Race, Get<MenuManager>("MenuManager").currentmenuindex);
	}

	[Fact]
	public void CarOfAnotherLevelOpensChangeCarThenTheGarage()
	{
		Run("pref CurrentLevel 2", "on BossRaceMenu", "call BossRaceMenu PlayBossRace");
		Assert.True(On("ChangeCarPopUp"));
		Assert.Equal("2", Text("Season_Label"));
		Assert.Null(MissionManager.RaceType);
		Run("call BossRaceMenu GoToGarage");
		Assert.False(On("ChangeCarPopUp") || On("BossRaceMenu") || On("Menu_Cam"));
		Assert.True(On("Rig_Cam") && On("GarageMenu"));
		Assert.Equal(MenuIndex.atGrg_frm_BossRace, Get<MenuManager>("MenuManager").currentmenuindex);
	}

	[Fact]
	public void OtherRacesWriteTheirTypeAndRolls()
	{
		// A car score of 50 keeps each rolled enemy score between 40 and 59, and scores above 55
		// raise the reward from 1525 to 1625.
		Run("pref CurrentLevel 2", "pref Level_2_CurrentOponent 0", "set CarsManager C_CarScore 50", "on BossRaceMenu");
		foreach (var race in new[] { "StreetRace", "RankingRace", "MostWanted" })
		{
			Run("call BossRaceMenu Play" + race);
			Assert.Equal(race, MissionManager.RaceType);
			Assert.Equal(2, MissionManager.SelectedSeason);
			Assert.Equal("Coupe", MissionManager.PlayerCarName);
			Assert.InRange(MissionManager.EnemyCarScore, 40, 59);
			Assert.Equal(MissionManager.EnemyCarScore > 55 ? 1625 : 1525, MissionManager.RaceReward);
		}
		// The loop ends with MostWanted, whose enemy index is 1 while CurrentCriminalId is unset
		// and follows the saved id, here 4, once it is set.
		Assert.Equal(1, MissionManager.EnemyIndex);
		Run("pref CurrentCriminalId 4", "call BossRaceMenu PlayMostWanted");
		Assert.Equal(4, MissionManager.EnemyIndex);
	}
}
