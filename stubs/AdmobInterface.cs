// Stand-in for the AdMob plug-in's AdmobInterface: it shows no ad and grants nothing; it prints that one was asked for.
using UnityEngine;

public class AdmobInterface
{
    public static AdmobInterface instance = new AdmobInterface();

    public void ShowInterstitialIE() => Debug.Log("ad: interstitial asked for");

    public void showRewardedVideo() => Debug.Log("ad: rewarded video asked for");
}
