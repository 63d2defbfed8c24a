// Plain stand-in for the AdMob ad plug-in: no ad is served; each request is printed on one line.
using System;

public class AdMob_Manager
{
    public static AdMob_Manager Instance = new AdMob_Manager();

    public void showInterstitial(bool option) => Console.WriteLine("AdMob: showInterstitial");
    public void loadBanner(AdmobAd.BannerAdType type, AdmobAd.AdLayout layout, bool option) => Console.WriteLine($"AdMob: loadBanner {type} {layout}");
    public void showBanner(bool option, bool option2) => Console.WriteLine("AdMob: showBanner");
    public void hideBanner(bool option) => Console.WriteLine("AdMob: hideBanner");
}

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }
    public enum AdLayout { BottomCenter }
}
