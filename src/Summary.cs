/*
 * Fills the end-of-race summary from MissionManager on enable. On Continue it writes the race's
 * coins, gold and progress to PlayerPrefs and loads the garage through the Loader scene. OnEnable
 * picks the win or loss layout, computes OverallScore and grants best-time and gold rewards, with
 * pop-ups delayed through DelayEnable. It shows the player's car or, for MostWanted races, the
 * season's cop car. RetryMission reloads the current scene after rolling isWin for races other
 * than BossRace.
 */
using UnityEngine;
using System.Collections;

public class Summary : MonoBehaviour 
{

    public UILabel PlayeCarCategory;
    public UILabel EnemyCarCategory;

    public UILabel PlayerCarName;
    public UILabel EnemyCarName;

    public UILabel PlayerCarScore;
    public UILabel EnemyCarScore;


    public GameObject PlayerWin;
    public GameObject EnemyWin;

    public GameObject[] RewardCoinsGO;
    public UILabel VinylReward;
    public UILabel RaceReward;
    public UILabel PerfectShift;
    public UILabel PerfectStart;
    public UILabel GoldReward;
    public UILabel OverallReward;
    

    public GameObject[] PlayerCars;
    public GameObject[] CopCars;

    public GameObject GameEndUI;
    public GameObject RetryButton;

    public GameObject BestTimeObject;
    public GameObject GoldCollectedObject;

    bool isdone = false;

    public int Gold;

    int lossPerfectStartReward;
    bool GoldAppear = false;

    void OnEnable()
    {
        GameEndUI.SetActive(false);
        if (MissionManager.isRaceWon)
        {
            EnemyWin.SetActive(false);
            PlayerWin.SetActive(true);

            int perfectStartReward = 0;
            if (MissionManager.isPerfectStart)
            {
                perfectStartReward = 30;
            }

            // For VinylReward 100, RaceReward 200, 3 perfect shifts and a perfect start: 100 + 200
            // + 45 + 30 = 375.
            MissionManager.OverallScore = MissionManager.VinylReward + MissionManager.RaceReward + (MissionManager.perfectShifts * 15) + perfectStartReward;
            RetryButton.SetActive(false);

            if (MissionManager.isBestTime)
            {
                // The best-time badge appears after 2 s and the gold pop-up after 3.5 s. The flag
                // is cleared so the next summary does not show it again.
                StartCoroutine(DelayEnable(2.0f, BestTimeObject));
                MissionManager.isBestTime = false;
                // Gold keeps growing across both branches, and each branch saves only its own
                // reward. With Gold 0 and GoldReward 2, a best time saves +5, then a gold reward +3.
                Gold = Gold + 3 + MissionManager.GoldReward;
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + Gold);
                GoldAppear = true;
                StartCoroutine(DelayEnable(3.5f, GoldCollectedObject));

            }

            if (MissionManager.isGoldReward)
            {
                Gold = Gold + 1 + MissionManager.GoldReward;
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 1 + MissionManager.GoldReward);

                // GoldAppear keeps a single delayed gold pop-up when both rewards apply; it is
                // cleared below for the next enable.
                if (!GoldAppear)
                {
                    StartCoroutine(DelayEnable(3.5f, GoldCollectedObject));
                }

                MissionManager.isGoldReward = false;
            }
            GoldAppear = false;
        }
        else
        {
            EnemyWin.SetActive(true);
            PlayerWin.SetActive(false);

            lossPerfectStartReward = 0;
            if (MissionManager.isPerfectStart)
            {
                lossPerfectStartReward = 30;
            }

            // A loss earns only shift and start bonuses: 3 perfect shifts with no perfect start
            // gives 45.
            MissionManager.OverallScore = (MissionManager.perfectShifts * 15) + lossPerfectStartReward;

            RetryButton.SetActive(true);
        }


        PlayerCarName.text = string.Empty + MissionManager.PlayerCarName;
        PlayerCarScore.text  = string.Empty + MissionManager.PlayerCarScore;
        PlayeCarCategory.text = MissionManager.PlayerCarCategory;
        EnemyCarName.text = string.Empty + MissionManager.EnemyCarName;
        EnemyCarScore.text = string.Empty + MissionManager.EnemyCarScore;
        EnemyCarCategory.text = string.Empty + MissionManager.EnemyCarCategory;

        for (int i = 0; i < RewardCoinsGO.Length; i++)
        {
            RewardCoinsGO[i].SetActive(true);
        }
        if (MissionManager.RaceType == "MostWanted")
        {
            // SelectedSeason counts from 1, so season 1 shows CopCars[0].
            CopCars[MissionManager.SelectedSeason-1].SetActive(true);
        }
        else
        {
            PlayerCars[MissionManager.PlayerIndex].SetActive(true);
        }
        
        
    }

    public IEnumerator DelayEnable(float delay, GameObject Obj)
    {
        yield return new WaitForSeconds(delay);
        Obj.SetActive(true);
    }

    public void Continue()
    {
        // Each Continue adds a fixed 0.8046 to the stored distance.
        PlayerPrefs.SetFloat("DistanceTravel", PlayerPrefs.GetFloat("DistanceTravel") + 0.8046f);

        // OverallScore from OnEnable is credited to Coins only here.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + MissionManager.OverallScore);

        // GoldReward is added to Gold here as well, apart from any amount OnEnable already stored.
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + MissionManager.GoldReward);

        if (MissionManager.RaceType == "MostWanted" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt(MissionManager.EnemyIndex + "_isCriminalBusted", 1);
            // The busted time is saved as a ToBinary string, the form ScheduleNotifications reads
            // back with FromBinary.
            PlayerPrefs.SetString(MissionManager.EnemyIndex + "_CriminalBustedTime", System.DateTime.Now.ToBinary().ToString());

            // The next criminal id becomes EnemyIndex + 1 and is read by ScheduleNotifications as
            // CurrentCriminalId.
            PlayerPrefs.SetInt("CurrentCriminalId", MissionManager.EnemyIndex + 1);

        }
        
        if (MissionManager.RaceType == "BossRace" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt("isLevel_" + MissionManager.PlayerLevel + "_Boss_" + MissionManager.CurrentOponent + "_Beated", 1);
            int currentOponent = PlayerPrefs.GetInt("Level_" + MissionManager.PlayerLevel + "_CurrentOponent");

            
            // Opponents advance one per win, e.g. 4 becomes 5. Beating opponent 9 marks the level
            // finished and, outside season 3, raises CurrentLevel.
            if (currentOponent != 9)
            {
                PlayerPrefs.SetInt("Level_" + MissionManager.PlayerLevel + "_CurrentOponent", currentOponent + 1);
            }
            else
            {
                PlayerPrefs.SetInt("isLevel_" + MissionManager.PlayerLevel + "_finished", 1);

                    if (MissionManager.SelectedSeason != 3)
                    {
                        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
                    }
            }
        }

        if (MissionManager.RaceType == "RankingRace" && MissionManager.isRaceWon)
        {
            int rankingLevel = PlayerPrefs.GetInt("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel");
            // The ranking level counts down by one per win, e.g. 10 becomes 9.
            PlayerPrefs.SetInt("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel", rankingLevel - 1);

            PlayerPrefs.SetInt("isRankingtRacePlayed", 1);
        }
        
        if (MissionManager.RaceType == "StreetRace" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt("isStreetRacePlayed", 1);
        }

        MissionManager.isRacemenu = true;

        // The Garage name is set in Loading.Level before the Loader scene is loaded.
        Loading.Level = "Garage";
        Application.LoadLevel("Loader");
    }


    public void RetryMission()
    {
        // BossRace keeps whatever isWin already holds.
        if (MissionManager.RaceType != "BossRace")
        {
            // Random.Range with ints excludes the upper bound, so i is 0 to 19. Eight of those 20
            // values set isWin, which is a 40% chance.
            int i = Random.Range(0, 20);

            if (i == 3 || i == 6 || i == 9 || i == 11 || i == 14 || i == 16 || i == 17 || i == 18)
            {
                MissionManager.isWin = true;

            }
            else
            {
                MissionManager.isWin = false;
            }
        }

        // Reloads the scene that is loaded now, by its index.
        Application.LoadLevel(Application.loadedLevel);
    }

}
