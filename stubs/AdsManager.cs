// Stand-in for the ad service: it shows no ad, only says one was asked for.
using System;

public class AdsManager
{
    public static AdsManager Instance = new();
    public void ShowFacebookInterstitial() => Console.WriteLine("Ads: interstitial asked for");
}
