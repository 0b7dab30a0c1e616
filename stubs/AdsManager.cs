// Stand-in for the ad service: shows no ad.
using System;

public class AdsManager
{
    public static AdsManager Instance = new();
    public void ShowFacebookInterstitial() => Console.WriteLine("Ads: interstitial asked for");
}
