/*
 * Keeps the top bar's car name, score, level marker and currency labels in step with GameData and
 * CarsManager. It also shows the gold notification once the saved GameCount reaches 5. On enable
 * it sets the notification at once and reads the user data a second later through DelayTask.
 */
using UnityEngine;
using System.Collections;

public class TopBarBeahviour : MonoBehaviour
{

    public GameData DataManager;

    //User Data
    public string PlayerCurrentCarName;
    public int PlayerCurrentCarScore;
    public int PlayerLevel;
    public int Coins;
    public int GoldCoins;
    public int Tokens;

    public GameObject PlayerCarNameLabel;
    public GameObject PlayerCarScoreLabel;

    public GameObject[] levelselection;

    public UILabel CoinsLabel;
    public UILabel GoldCoinsLabel;
    public UILabel TokensLabel;

    public GameData datamanager;
    public CarsManager carmanager;


    public int GameCount;

    public GameObject GoldNotification;
 
	void OnEnable ()
    {
        ShowGoldNotification();
        StartCoroutine(DelayTask());
    }

    public void ShowGoldNotification()
    {
        if (PlayerPrefs.HasKey("GameCount"))
        {
            GameCount = PlayerPrefs.GetInt("GameCount");

          
        }
        else
        {
            // A missing GameCount is started at 1 and saved.
            PlayerPrefs.SetInt("GameCount", 1);
            GameCount = PlayerPrefs.GetInt("GameCount");
        }

        // GameCount is raised by ScheduleNotifications.ReScheduleNow and set back to 1 by
        // VideoAddReviewPopUp.ShowGoldRewardVideo.
        if (GameCount >= 5)
        {
            // FindWithTag finds only active objects, so this lookup needs the Gold-tagged object
            // active while the field is empty.
            if (GoldNotification == null)
            {
                GoldNotification = GameObject.FindWithTag("Gold");
            }

            GoldNotification.SetActive(true);
        }
        else
        {
            if (GoldNotification == null)
            {
                GoldNotification = GameObject.FindWithTag("Gold");
            }
            GoldNotification.SetActive(false);
        }
    }

    //Reading Player Data
    public void ReadUserData()
    {
        PlayerCurrentCarName = carmanager.C_CarName;
        PlayerCurrentCarScore = carmanager.C_CarScore;

        PlayerLevel = DataManager.PlayerCurrentLevel;

        Coins = DataManager.CurrentCoins;
        GoldCoins = DataManager.CurrentGoldCoins;
        Tokens = DataManager.CurrentTokens;


        AssignUserData();
    }

    public void AssignUserData()
    {
        PlayerCarNameLabel.GetComponent<UILabel>().text  = PlayerCurrentCarName;
        PlayerCarScoreLabel.GetComponent<UILabel>().text  = string.Empty + PlayerCurrentCarScore;


        // All level markers are switched off first. PlayerLevel 2 then turns on levelselection[1],
        // and level 0 leaves them all off.
        for (int i = 0; i < levelselection.Length; i++)
        {
            levelselection[i].SetActive(false);
        }

        if (PlayerLevel > 0)
        {
            levelselection[PlayerLevel - 1].SetActive(true);
        }

        CoinsLabel.text = string.Empty + Coins;
        GoldCoinsLabel.text = string.Empty + GoldCoins;
        TokensLabel.text = string.Empty + Tokens;
    }

    public IEnumerator DelayTask()
    {
        // The data is read one second after enable; ReadUserData already calls AssignUserData
        // itself.
        yield return new WaitForSeconds(1.0f);
        ReadUserData();
        AssignUserData();
    }
}
