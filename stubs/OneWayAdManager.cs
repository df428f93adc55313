// Stand-in for the ad SDK's manager: no ad is shown. Each Show call raises its close event at once
// with the placement and the state held in the public field state.
using System;
using UnityEngine;

public class OneWayAdManager : MonoBehaviour
{
    public static OneWayAdManager Instance;

    public string state = "COMPLETED";

    public event Action<string, string> OnInterstitialAdCloseEvent;
    public event Action<string, string> OnRewardedAdCloseEvent;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitialAd(string placementId)
    {
        OnInterstitialAdCloseEvent?.Invoke(placementId, state);
    }

    public void ShowRewardedAd(string placementId)
    {
        OnRewardedAdCloseEvent?.Invoke(placementId, state);
    }
}
