using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Scene-persistent ad singleton reached through instance. It must have run Awake before any script
/// that uses instance.
/// </summary>
public class AdmobAds_Custom : MonoBehaviour {

    [Tooltip("Leave empty if not android platform")]
    public string appId_Android;
    [Tooltip("Leave empty if not android platform")]
    public string banner_AndroidId;
    [Tooltip("Leave empty if not android platform")]
    public string interstitial_AndroidId;
    [Tooltip("Leave empty if not IOS platform")]
    public string appId_IOS;
    [Tooltip("Leave empty if not IOS platform")]

    public string banner_IOSId;
    [Tooltip("Leave empty if not IOS platform")]

    public string interstitial_IOSId;
    [Tooltip("Leave empty if not using Custum banner size")]
    public Vector2 customBannerSize;
    [Tooltip("Choose Banner Size")]

    public Banner_AdSizes bannerAdSize;
    [Tooltip("Choose banner ad position")]

    public AdPosition adPosition;
    [Tooltip("Mark this true for ads Testing")]
    [Header("For Test Ads")]

    public bool testAds;

    private BannerView bannerView;
    private AdRequest request;
    private InterstitialAd interstitial;
    private bool showOnLoad;

    /// <summary>
    /// Set by the first copy to Awake. Later copies destroy themselves, so only one bannerView and
    /// one interstitial exist.
    /// </summary>
    public static AdmobAds_Custom instance = null;

    void Awake()
    {
        Instance();
    }
    void Instance()
    {
        if (instance == null)
        {
            instance = this;
            // Keeps this object across scene loads; without it, instance and the banner reference
            // would be lost when the menu or gameplay scene loads.
            DontDestroyOnLoad(gameObject);
            name = "Admob Instance";
        }
        else
        {
            // A second copy that arrives with a reloaded scene is removed, so the persistent one
            // keeps its ads.
            if (instance != this)
            {
                Destroy(gameObject);
            }
        }
    }
    public void Start()
    {
        
#if UNITY_IOS
        string appId = appId_IOS;
#else
        string appId = appId_Android;
#endif
        // With testAds on, the configured app id is replaced by the test id.
        if (testAds)
        {
            appId = "ca-app-pub-3940256099942544~3347511713";
        }
        // Initialize runs before the first banner request below.
        MobileAds.Initialize(appId);
        RequestBanner();

    }
    public void RequestBanner()
    {

#if UNITY_IOS
        string adUnitId = banner_IOSId;
#else
        string adUnitId = banner_AndroidId;
#endif
        // Same rule as in Start: with testAds on, the configured banner id is ignored.
        if (testAds)
        {
            adUnitId = "ca-app-pub-3940256099942544/6300978111";
        }

        // Clean up banner ad before creating a new one.
        if (bannerView != null)
        {
            // The old view is destroyed before its reference is replaced; otherwise it would stay
            // on screen with no handle left to hide it.
            bannerView.Destroy();
        }

        // The custom size is truncated to whole units, e.g. (320.7, 50.2) gives 320x50.
        switch (bannerAdSize)
        {
            case Banner_AdSizes.Banner_320x50:

                // Create a 320x50 banner.
                bannerView = new BannerView(adUnitId, AdSize.Banner, adPosition);
                break;

            case Banner_AdSizes.IABBanner_468x60:

                // Create a 468x60 banner.
                bannerView = new BannerView(adUnitId, AdSize.IABBanner, adPosition);
                break;

            case Banner_AdSizes.Leaderboard_728x90:
                // Create a 728x90 banner.
                bannerView = new BannerView(adUnitId, AdSize.Leaderboard, adPosition);
                break;


            case Banner_AdSizes.MediumRectangle_300x250:

                // Create a 300x250 banner.
                bannerView = new BannerView(adUnitId, AdSize.MediumRectangle, adPosition);
                break;

            case Banner_AdSizes.SmartBanner:

                // Create a smart banner.
                bannerView = new BannerView(adUnitId, AdSize.SmartBanner, adPosition);
                break;

            case Banner_AdSizes.Custom:

                // Create a banner of custom size.
                AdSize customSize = new AdSize((int)customBannerSize.x, (int)customBannerSize.y);
                bannerView = new BannerView(adUnitId, customSize, adPosition);
                break;
        }

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;


        // Create an empty ad request.

        AdRequest requestBanner = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(requestBanner);

    }
    /// <summary>
    /// bannerView is set only by RequestBanner, so hide, destroy and show all require it to have
    /// run.
    /// </summary>
    public void HideBanner()
    {
        bannerView.Hide();
       
    }
    public void DestroyBanner()
    {
        bannerView.Destroy();
    }
    public void ShowBannerAd()
    {
        bannerView.Show();
    }

    /// <summary>
    /// Overwrites the inspector settings, so later plain RequestBanner calls keep this size and
    /// position.
    /// </summary>
    public void RequestBannerWithCustomSetting(Banner_AdSizes bannersize = Banner_AdSizes.SmartBanner, AdPosition adpos = AdPosition.Top)
    {
        bannerAdSize = bannersize;
        adPosition = adpos;
        RequestBanner();
    }


    /// <summary>
    /// Always discards the current interstitial and loads a new one, even if the old one was loaded
    /// and not yet shown.
    /// </summary>
    public void RequestInterstitial(bool showInstantly = false)
    {
#if UNITY_IOS
        string adUnitId = interstitial_IOSId;
#else
        string adUnitId =interstitial_AndroidId;
#endif

        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        if (testAds)
        {
            adUnitId = "ca-app-pub-3940256099942544/1033173712";
        }

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Create an empty ad request.
        request = new AdRequest.Builder().Build();
        // LoadAd only starts the load; with showInstantly, HandleInterstitialLoaded shows the ad.
        showOnLoad = showInstantly;
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    

    /// <summary>
    /// When nothing is loaded, this starts a load but shows nothing. The caller's request is
    /// dropped, not queued.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }
    }

    /// <summary>
    /// interstitial is null until RequestInterstitial has run at least once.
    /// </summary>
    public bool CheckIfAdLoaded()
    {

        return interstitial.IsLoaded();
    }

    #region Interstitial callback handlers

    /// <summary>
    /// These handlers only log, but the loaded one also shows the ad asked for with showInstantly.
    /// After a failed load, IsLoaded stays false until the next RequestInterstitial.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
        if (showOnLoad)
        {
            showOnLoad = false;
            interstitial.Show();
        }
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

}
