/*
 * Loads and shows Google Mobile Ads interstitials and rewarded videos, and pays video rewards into
 * GameData. Start initializes the SDK, registers the handlers and requests one ad of each kind. A
 * coroutine then waits for the first interstitial and shows it. Closing either kind of ad triggers
 * a new request, and the show paths also request again right after showing. The two rewarded-video
 * entry points set isGoldVideo and isToken, and the rewarded handler reads those flags to choose
 * gold, tokens or coins before opening the result popup.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;

public class AddManager : MonoBehaviour
{
    public GameData datamanager;

    /// <summary>
    /// Set by the two show methods and read when the reward arrives; gold takes priority over
    /// tokens.
    /// </summary>
    bool isGoldVideo;
    /// <summary>
    /// True after the interstitial loads and false after a load failure; showing or closing the ad
    /// does not reset it.
    /// </summary>
    public bool IsInterstisialsAdReady;
    /// <summary>
    /// Static, so it is shared by every AddManager; ShowAd and ShowInterstitialAd toggle it between
    /// shows.
    /// </summary>
    public static bool isAdMobAd;

    public string FullScreenID;
    public string RewardedID;


    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    bool isToken = false;

    void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        this.RequestRewardBasedVideo();

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(FullScreenID);


        // Register for ad events.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        RequestInterstitial();

        StartCoroutine(DelayAddCall());
    }
    public void RequestInterstitial()
    {


        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
       
        IsInterstisialsAdReady = true;
      
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        IsInterstisialsAdReady = false;
        
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        
        RequestInterstitial();
       
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        
    }
    IEnumerator DelayAddCall()
    {
        // Checks once per frame; if the interstitial never loads, the loop keeps waiting until the
        // object is disabled or destroyed.
        while (interstitial.IsLoaded() == false)
        {

          

                yield return null;
           
        }
        // ShowBanner shows the interstitial that just loaded and requests the next one.
        ShowBanner();
    }
    public void ShowBanner()
    {
        if (interstitial.IsLoaded())
        {
            ShowInterstitialAd();

            RequestInterstitial();

        }
        else
        {
            RequestInterstitial();
        }
    }
    public void ShowAd()
    {
        // Both branches show a loaded ad and differ only in the flag. Starting false, it ends
        // true, since the assignment below runs after ShowInterstitialAd clears it. Starting true,
        // it becomes false only if an ad was shown.
        if (isAdMobAd == false)
        {
            if (interstitial.IsLoaded())
            {
                ShowInterstitialAd();

                RequestInterstitial();
            }

            else
            {
            }

            isAdMobAd = true;
        }

        else
        {
            if (interstitial.IsLoaded())
            {
                ShowInterstitialAd();

                RequestInterstitial();
            }

            else
            {
            }
        }
    }

    public void ShowAdMobInterstatial()
    {
        if (interstitial.IsLoaded())
        {
            ShowInterstitialAd();

            RequestInterstitial();
        }
        else
        {
            RequestInterstitial();
        }
    }

    private void ShowInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {

            interstitial.Show();
        }
        // Cleared even when nothing was shown, because it sits outside the IsLoaded check.
        isAdMobAd = false;
    }

    //ad mob rewarded video
    public void RequestRewardBasedVideo()
    {

        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, RewardedID);

    }
    /// <summary>
    /// isGold stays set until the next video is shown. The reward handler checks gold before the
    /// token flag.
    /// </summary>
    public void ShowUnityRewrdedVideo(bool isGold)
    {
        isGoldVideo = isGold;
        // Clearing isToken means a false isGold falls through to the coin reward.
        isToken = false;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
        }


    }
    public void ShowTokenRewardVideo(bool istoken)
    {
        isToken = istoken;
        // Clearing isGoldVideo lets the token check be reached; a false istoken gives coins.
        isGoldVideo = false;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
        }


    }
    public bool CheckAdvertisment()
    {
        bool isLoaded = false;
        // When no video is ready, a new load starts, so a later call may return true.
        if (rewardBasedVideo.IsLoaded())
        {
            isLoaded = true;
           
        }
        else
        {
            RequestRewardBasedVideo();
          
        }
        return isLoaded;

    }
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
       
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
       
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
       
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
       
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
       
        // Loads the next video so that one can be ready for the following show.
        this.RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // GameData is looked up by tag on every reward, replacing the field's value; an object
        // tagged DataManager with a GameData component must exist.
        datamanager = GameObject.FindWithTag("DataManager").GetComponent<GameData>();
        int Coins = 0;
        int Token = 1;
        if (isGoldVideo == true)
        {
            datamanager.IncGold(2);
            
        }

        else if (isToken == true)
        {
            Token = UnityEngine.Random.Range(1, 2);
            datamanager.IncToken(Token);
        }
        else
        {
            
            // The integer overload excludes the maximum, so coins range from 600 to 998.
            Coins = UnityEngine.Random.Range(600, 999);
            datamanager.IncCoin(Coins);
        }
       

        // Deactivating before activating makes the popup's OnEnable run again, even when it was
        // already showing.
        datamanager.menumanager.VideoAddViewPopUp.SetActive(false);
        datamanager.menumanager.VideoAddViewPopUp.SetActive(true);
        datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp>().ShowContent();
        // Uses the same gold-then-token order as above, so the popup shows the amount just
        // granted.
        if (isGoldVideo == true)
            datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp>().ShowRewardCollected(true,2);
        else if (isToken == true)
            datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp>().ShowTokenCollected(Token);
        else
            datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp>().ShowRewardCollected(false, Coins);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
}
