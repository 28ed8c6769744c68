// Stand-in for the AdMob plug-in (AdmobAd), which is not on this machine: there is no ad network, so an
// interstitial is "loaded" at once, and showing one that was loaded prints one line.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool loaded;

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool showWhenLoaded)
    {
        loaded = true;
        if (showWhenLoaded) ShowInterstitialAd();
    }

    public void ShowInterstitialAd()
    {
        if (!loaded) return;
        loaded = false;
        Console.WriteLine("AdmobAd: interstitial ad shown");
    }
}
