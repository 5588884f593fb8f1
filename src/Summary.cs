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

    int temp;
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

            // Win score is vinyl + race + 15 per perfect shift + 30 for a perfect start, e.g. 100
            // + 200 + 3*15 + 30 = 375.
            MissionManager.OverallScore = MissionManager.VinylReward + MissionManager.RaceReward + (MissionManager.perfectShifts * 15) + perfectStartReward;
            RetryButton.SetActive(false);

            if (MissionManager.isBestTime)
            {
                StartCoroutine(DelayEnable(2.0f, BestTimeObject));
                MissionManager.isBestTime = false;
                // perfectStartReward is reused to hold the saved Gold balance. OverallScore above
                // has already read its reward value.
                perfectStartReward = PlayerPrefs.GetInt("Gold");
                // Gold keeps growing across both branches, and each branch saves only its own
                // reward. With Gold 0 and GoldReward 2, a best time saves +5, then a gold reward +3.
                Gold = Gold + 3 + MissionManager.GoldReward;
                PlayerPrefs.SetInt("Gold", perfectStartReward + Gold);
                GoldAppear = true;
                StartCoroutine(DelayEnable(3.5f, GoldCollectedObject));

            }

            if (MissionManager.isGoldReward)
            {
                perfectStartReward = PlayerPrefs.GetInt("Gold");
                Gold = Gold + 1 + MissionManager.GoldReward;
                PlayerPrefs.SetInt("Gold", perfectStartReward + 1 + MissionManager.GoldReward);

                // Keeps the gold popup from being scheduled twice when both rewards apply.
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

            temp = 0;
            if (MissionManager.isPerfectStart)
            {
                temp = 30;
            }

            // A loss scores only perfect shifts and the perfect start.
            MissionManager.OverallScore = (MissionManager.perfectShifts * 15) + temp;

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
            // Seasons are 1-based, so CopCars needs one entry per season. PlayerCars is indexed
            // directly by PlayerIndex.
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
        float temp = PlayerPrefs.GetFloat("DistanceTravel");
        PlayerPrefs.SetFloat("DistanceTravel", temp + 0.8046f);

        int tempCoin = PlayerPrefs.GetInt("Coins");
        // Coins are credited here on Continue, not when the summary opens. GoldReward is also
        // added to Gold again here.
        PlayerPrefs.SetInt("Coins", tempCoin + MissionManager.OverallScore);

        tempCoin = PlayerPrefs.GetInt("Gold");
        PlayerPrefs.SetInt("Gold", tempCoin + MissionManager.GoldReward);

        if (MissionManager.RaceType == "MostWanted" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt(MissionManager.EnemyIndex + "_isCriminalBusted", 1);
            PlayerPrefs.SetString(MissionManager.EnemyIndex + "_CriminalBustedTime", System.DateTime.Now.ToBinary().ToString());

            // Moves on to the next criminal, which the reminder scheduler reads back as
            // CurrentCriminalId.
            PlayerPrefs.SetInt("CurrentCriminalId", MissionManager.EnemyIndex + 1);

        }
        
        if (MissionManager.RaceType == "BossRace" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt("isLevel_" + MissionManager.PlayerLevel + "_Boss_" + MissionManager.CurrentOponent + "_Beated", 1);
            tempCoin = 0;
            tempCoin = PlayerPrefs.GetInt("Level_" + MissionManager.PlayerLevel + "_CurrentOponent");

            
            // Opponent 9 is the last of a level. Beating it marks the level finished, and
            // CurrentLevel advances except in season 3.
            if (tempCoin != 9)
            {
                PlayerPrefs.SetInt("Level_" + MissionManager.PlayerLevel + "_CurrentOponent", tempCoin + 1);
            }
            else
            {
                PlayerPrefs.SetInt("isLevel_" + MissionManager.PlayerLevel + "_finished", 1);

                    if (MissionManager.SelectedSeason != 3)
                    {
                        int tempX = PlayerPrefs.GetInt("CurrentLevel");
                        PlayerPrefs.SetInt("CurrentLevel", tempX + 1);
                    }
            }
        }

        if (MissionManager.RaceType == "RankingRace" && MissionManager.isRaceWon)
        {
            tempCoin = 0;
            tempCoin = PlayerPrefs.GetInt("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel");
            // A won ranking race lowers the saved ranking level by one.
            PlayerPrefs.SetInt("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel", tempCoin - 1);

            PlayerPrefs.SetInt("isRankingtRacePlayed", 1);
        }
        
        if (MissionManager.RaceType == "StreetRace" && MissionManager.isRaceWon)
        {
            PlayerPrefs.SetInt("isStreetRacePlayed", 1);
        }

        MissionManager.isRacemenu = true;

        Loading.Level = "Garage";
        Application.LoadLevel("Loader");
    }


    public void RetryMission()
    {
        if (MissionManager.RaceType != "BossRace")
        {
            int i = Random.Range(0, 20);

            // Random.Range(int,int) excludes 20, so 8 of the 20 values set isWin, a 40% chance.
            // Boss races keep their current isWin.
            if (i == 3 || i == 6 || i == 9 || i == 11 || i == 14 || i == 16 || i == 17 || i == 18)
            {
                MissionManager.isWin = true;

            }
            else
            {
                MissionManager.isWin = false;
            }
        }

        Application.LoadLevel(Application.loadedLevel);
    }

}
