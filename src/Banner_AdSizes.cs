/// <summary>
/// Banner sizes that AdmobAds_Custom.RequestBanner chooses from; Custom uses customBannerSize.
/// </summary>
public enum Banner_AdSizes {
    Banner_320x50,
    IABBanner_468x60,
    Leaderboard_728x90,
    MediumRectangle_300x250,
    SmartBanner,
    Custom
}
