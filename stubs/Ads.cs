// Stand-in for the Vungle and AdMob ad plug-ins: each call is printed and counted, no ad is shown.
using System;

public class VungleAd
{
    static readonly VungleAd instance = new VungleAd();
    public int interstitialsPlayed;

    public static VungleAd Instance() => instance;

    public void PlayInterstitialAd()
    {
        interstitialsPlayed++;
        Console.WriteLine("[ad] Vungle interstitial");
    }
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public string adUnitId;
    public int inits, interstitialsLoaded;

    public static AdmobAd Instance() => instance;

    public void Init(string id)
    {
        adUnitId = id;
        inits++;
        Console.WriteLine("[ad] AdMob init " + id);
    }

    public void LoadInterstitialAd()
    {
        interstitialsLoaded++;
        Console.WriteLine("[ad] AdMob interstitial loaded");
    }
}
