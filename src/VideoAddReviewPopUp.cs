/*
 * Runs a rewarded-video pop-up offering gold, silver and token rewards. ShowContent enables the
 * three reward buttons only while AddManager reports an ad ready, checking again every 3.1 s
 * through DelayCheck when none is. It also holds the gold button until the saved GameCount reaches
 * 3. The Show*RewardVideo methods ask AddManager to play a video, and ShowRewardCollected and
 * ShowTokenCollected switch to the collected view. GoBack restores the hidden menus and, for some
 * MenuIndex values, that screen's camera or sub-menu, then turns the pop-up off.
 */
using UnityEngine;
using System.Collections;

public class VideoAddReviewPopUp : MonoBehaviour
{
    public GameObject MyContent;
    public GameData datamanager;
    public MenuManager menumanager;
    public GameObject Menus;

    public GameObject GoldCollected;
    public GameObject GoldNotCollected;
    public GameObject GoldRewardButton;
    public GameObject SilverRewardButton;
    public GameObject TokenRewardButton;

    public GameObject GoldButtonBlocker;
    public GameObject SilverButtonBlocker;
    public GameObject TokenButtonBlocker;

    public System.DateTime CollectedDate;
    public AddManager adManager;
    public GameObject VideoAvaileDes;
    public GameObject VideoNotAvailDes;

    /// <summary>
    /// Set by ShowContent's ad check and read by its gold step in the same call.
    /// </summary>
    bool IsAdvAvailable = false;

    public GameObject RewardMenu;
    public GameObject RewardCollectedMenu;

    public GameObject GoldIcon;
    public GameObject SilverIcon;
    public GameObject TokenIcon;

    public UILabel CoinLabel;

    int GameCount;

    public GameObject VideoNotify;

    void OnEnable()
    {
        MyContent.SetActive(true);
        // The out-of-coins pop-up is hidden whenever this one opens.
        menumanager.OutOfCOinsPopUp.SetActive(false);

        // Looked up on every enable, so an active object tagged AdManager must exist.
        adManager = GameObject.FindWithTag("AdManager").GetComponent<AddManager>();

        ShowContent();
    }

    /// <summary>
    /// isGold true shows the gold icon, otherwise the silver one; Coins is only the amount shown on
    /// the label.
    /// </summary>
    public void ShowRewardCollected(bool isGold, int Coins)
    {
        RewardMenu.SetActive(false);
        RewardCollectedMenu.SetActive(true);
        CoinLabel.text = string.Empty + Coins;
        if (isGold)
        {
            SilverIcon.SetActive(false);
            TokenIcon.SetActive(false);
            GoldIcon.SetActive(true);
        }
        else
        {
            GoldIcon.SetActive(false);
            TokenIcon.SetActive(false);
            SilverIcon.SetActive(true);
        }
    }

    public void ShowTokenCollected(int Tokens)
    {
        RewardMenu.SetActive(false);
        RewardCollectedMenu.SetActive(true);
        CoinLabel.text = string.Empty + Tokens;
        GoldIcon.SetActive(false);
        SilverIcon.SetActive(false);
        TokenIcon.SetActive(true);
    }

    public void RewardCollectedBack()
    {
        RewardCollectedMenu.SetActive(false);
        RewardMenu.SetActive(true);
        ShowContent();
    }

    public void ShowContent()
    {
        if (PlayerPrefs.HasKey("GameCount"))
        {
            GameCount = PlayerPrefs.GetInt("GameCount");
        }
        else
        {
            PlayerPrefs.SetInt("GameCount", 1);
            GameCount = PlayerPrefs.GetInt("GameCount");
        }

        // The answer from AddManager decides whether the three reward buttons can be used.
        if (adManager.CheckAdvertisment())
        {
            IsAdvAvailable = true;
            VideoNotAvailDes.SetActive(false);
            VideoAvaileDes.SetActive(true);
            SilverButtonBlocker.SetActive(false);
            TokenButtonBlocker.SetActive(false);
            GoldButtonBlocker.SetActive(false);
            GoldRewardButton.GetComponent<UIButton>().isEnabled = true;
            SilverRewardButton.GetComponent<UIButton>().isEnabled = true;
            TokenRewardButton.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            IsAdvAvailable = false;
            // Each check that finds no ad starts DelayCheck, which calls ShowContent again. Checks
            // repeat until an ad is ready or the object is disabled, which stops its coroutines.
            StartCoroutine(DelayCheck());
            SilverButtonBlocker.SetActive(true);
            GoldButtonBlocker.SetActive(true);
            TokenButtonBlocker.SetActive(true);
            VideoAvaileDes.SetActive(false);
            VideoNotAvailDes.SetActive(true);
            GoldRewardButton.GetComponent<UIButton>().isEnabled = false;
            SilverRewardButton.GetComponent<UIButton>().isEnabled = false;
            TokenRewardButton.GetComponent<UIButton>().isEnabled = false;
        }

        // This step overrides the gold blocker set above. With GameCount 2 the gold button stays
        // blocked even with an ad ready; from 3 up it follows the ad check.
        if (GameCount >= 3)
        {
            GoldCollected.SetActive(false);
            GoldNotCollected.SetActive(true);
            if (IsAdvAvailable)
            {
                GoldButtonBlocker.SetActive(false);
                GoldRewardButton.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                GoldButtonBlocker.SetActive(true);
                GoldRewardButton.GetComponent<UIButton>().isEnabled = false;
            }
        }
        else
        {
            GoldNotCollected.SetActive(false);
            GoldCollected.SetActive(true);
            GoldButtonBlocker.SetActive(true);
            GoldRewardButton.GetComponent<UIButton>().isEnabled = false;
        }
    }

    public void ShowGoldExchangeMenu()
    {
        MyContent.SetActive(false);
        menumanager.Menues.SetActive(false);
        menumanager.TopBar.SetActive(false);
        menumanager.GoldExchangeMenu.SetActive(true);
        // The pop-up switches itself off 0.1 s later through DelayOff, not at once.
        StartCoroutine(DelayOff());
    }

    public void ShowGoldRewardVideo()
    {
        // The same AddManager call takes true here and false in ShowSilverRewardVideo.
        adManager.ShowUnityRewrdedVideo(true);

        // GameCount goes back to 1 when the gold video is requested. The gold button stays blocked
        // until ScheduleNotifications raises the count to 3 again.
        PlayerPrefs.SetInt("GameCount", 1);
        GameCount = 1;
    }

    public void ShowTokenRewardVideo()
    {
        adManager.ShowTokenRewardVideo(true);
    }

    public void ShowSilverExchangeMenu()
    {
        MyContent.SetActive(false);
        menumanager.Menues.SetActive(false);
        menumanager.TopBar.SetActive(false);
        menumanager.SilverExchangeMenu.SetActive(true);
        StartCoroutine(DelayOff());
    }

    public void ShowSilverRewardVideo()
    {
        adManager.ShowUnityRewrdedVideo(false);
    }
    public void GoBack()
    {
        menumanager.Menues.SetActive(true);
        menumanager.TopBar.SetActive(true);

        // Cases with no statements only get the Menues and TopBar restored above.
        switch (menumanager.currentmenuindex)
        {
            case MenuIndex.atMainMenu:

                break;

            case MenuIndex.atPurchaseCarMenu:

                break;

            case MenuIndex.atPur_frm_Cust:

                break;

            case MenuIndex.atCarUpgradeMenu:

                break;

            case MenuIndex.atGarageMenu:
                // The garage, customize-from-garage and showroom screens switch back from Menu_Cam
                // to Rig_Cam.
                menumanager.Rig_Cam.SetActive(true);
                menumanager.Menu_Cam.SetActive(false);
                break;

            case MenuIndex.atCust_frm_Grg:
                menumanager.Rig_Cam.SetActive(true);
                menumanager.Menu_Cam.SetActive(false);
                break;

            case MenuIndex.atCustomizeMenu:

                break;

            case MenuIndex.atGrg_frm_Cust:

                break;

            case MenuIndex.atShowRoom:
                menumanager.Rig_Cam.SetActive(true);
                menumanager.Menu_Cam.SetActive(false);
                break;

            case MenuIndex.atRaceSubMenu:

                break;

            case MenuIndex.atBossRaceMenu:
                // Reopens the boss race list inside RaceMenu and closes the street race and race
                // sub-menu panels.
                menumanager.RaceMenu.SetActive(true);
                menumanager.StreetRaceMenu.SetActive(false);
                menumanager.RaceSubMenu.SetActive(false);
                menumanager.BossRaceMenu.SetActive(true);
                break;

            case MenuIndex.atRaceMenu:

                break;

            case MenuIndex.atRwrd_from_QuickBoost:
                // Coming back from the quick boost reward returns to the race menu, and
                // currentmenuindex is rewritten to match.
                menumanager.Menues.SetActive(true);
                menumanager.RaceMenu.SetActive(true);
                menumanager.currentmenuindex = MenuIndex.atRaceMenu;

                
                
                break;

            case MenuIndex.atCriminalMenu:
                menumanager.Menues.SetActive(true);
                menumanager.RaceSubMenu.SetActive(false);
                menumanager.StreetRaceMenu.SetActive(false);

                // For the criminal menu, RaceMenuBehaviour's Diffi_Score_Prnt is hidden while the
                // criminal menu is shown.
                menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().Diffi_Score_Prnt.SetActive(false);

                menumanager.CriminalMenu.SetActive(true);
                menumanager.currentmenuindex = MenuIndex.atCriminalMenu;

                break;

        }

        // The pop-up deactivates itself only after the menus for the current index are restored.
        this.gameObject.SetActive(false);
    }

    public IEnumerator DelayOff()
    {
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }

    public IEnumerator DelayCheck()
    {
        yield return new WaitForSeconds(3.1f);
        ShowContent();
    }
}
