/*
 * Checks the race summary: the score it adds up from reward, vinyl, shifts and start, the gold it
 * grants, and what Continue and RetryMission save for each race type.
 */
using UnityEngine;
using Xunit;

public class SummaryTests : SceneTest
{
	[Fact]
	public void WonLastBossFinishesTheLevelAndCreditsTheScore()
	{
		// Beating opponent 9, the last boss, with a car score of 99 sets up a won boss race before
		// Summary opens.
		Run("pref Level_1_CurrentOponent 9", "set CarsManager C_CarScore 99", "on BossRaceMenu", "call BossRaceMenu PlayBossRace",
			"set MissionManager isRaceWon true", "set MissionManager perfectShifts 3", "set MissionManager isPerfectStart true", "on Summary");
		Assert.True(On("PlayerWin") && On("PlayerCars_0") && On("RewardCoinsGO_2"));
		Assert.False(On("EnemyWin") || On("RetryButton"));
		Assert.Equal("99", Text("PlayerCarScore"));
		// Vinyl 100 + race 1400 + 3 shifts * 15 + perfect start 30.
		Assert.Equal(1575, MissionManager.OverallScore);
		Run("call Summary Continue");
		Assert.Equal(1575, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("isLevel_1_Boss_9_Beated"));
		Assert.Equal(1, PlayerPrefs.GetInt("isLevel_1_finished"));
		// Finishing level 1 moves CurrentLevel to 2 and reloads scene 0, and the reopened menu
		// shows level 2's first rival.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(0, Application.loadedLevel);
		Run("on BossRaceMenu");
		Assert.Equal("Rival 2-0", Text("OponentName"));
	}

	[Fact]
	public void LossScoresOnlyShiftsAndStartAndOffersRetry()
	{
		Run("set MissionManager RaceReward 700", "set MissionManager perfectShifts 2", "set MissionManager isPerfectStart true", "on Summary");
		// A loss drops the 700 reward: 2 shifts at 15 each plus 30 for the perfect start gives 60.
		Assert.Equal(60, MissionManager.OverallScore);
		Assert.True(On("EnemyWin") && On("RetryButton"));
		Assert.False(On("PlayerWin"));
	}

	[Fact]
	public void BestTimeAndGoldRewardAddGold()
	{
		Run("set MissionManager isRaceWon true", "set MissionManager isBestTime true", "set MissionManager isGoldReward true",
			"set MissionManager GoldReward 2", "on Summary");
		// A best time gives 3 + 2, the gold reward 1 + 2.
		Assert.Equal(8, PlayerPrefs.GetInt("Gold"));
		// BestTimeObject shows by 2 s, and GoldCollectedObject only after 3.5 s.
		Run("wait 2");
		Assert.True(On("BestTimeObject"));
		Assert.False(On("GoldCollectedObject"));
		Run("wait 1.5");
		Assert.True(On("GoldCollectedObject"));
		Run("call Summary Continue");
		// Continue adds another 2 gold, taking 8 to 10.
		Assert.Equal(10, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void ContinueSavesEachRaceTypesProgress()
	{
		// MissionManager fields are static, so the test sets them directly and reuses one Summary
		// for every race type.
		var summary = Get<Summary>("Summary");
		MissionManager.isRaceWon = true;
		MissionManager.RaceType = "MostWanted";
		MissionManager.EnemyIndex = 4;
		summary.Continue();
		Assert.Equal(1, PlayerPrefs.GetInt("4_isCriminalBusted"));
		// A busted criminal is marked by its index, and the current criminal moves on to the next
		// id.
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentCriminalId"));

		MissionManager.RaceType = "RankingRace";
		MissionManager.SelectedSeason = 2;
		PlayerPrefs.SetInt("Season_2_RankingRaceLevel", 5);
		summary.Continue();
		// A won ranking race lowers the season's ranking level by one, from 5 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("Season_2_RankingRaceLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("isRankingtRacePlayed"));

		MissionManager.RaceType = "StreetRace";
		summary.Continue();
		Assert.Equal(1, PlayerPrefs.GetInt("isStreetRacePlayed"));

		MissionManager.RaceType = "BossRace";
		MissionManager.SelectedSeason = 3;
		MissionManager.PlayerLevel = 3;
		MissionManager.CurrentOponent = 9;
		PlayerPrefs.SetInt("CurrentLevel", 3);
		PlayerPrefs.SetInt("Level_3_CurrentOponent", 9);
		summary.Continue();
		Assert.Equal(1, PlayerPrefs.GetInt("isLevel_3_finished"));
		// At level 3, beating the last boss marks the level finished but leaves CurrentLevel at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void RetryKeepsABossRacesOutcomeAndReloads()
	{
		MissionManager.RaceType = "BossRace";
		MissionManager.isWin = true;
		Run("on Summary", "call Summary RetryMission");
		// Retrying a boss race keeps isWin as it was and hides the summary.
		Assert.True(MissionManager.isWin);
		Assert.False(On("Summary"));
	}
}
