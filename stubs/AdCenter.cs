// Stand-in for the ad network. No ads are fetched: the interstitial is only printed, and the
// rewarded video "plays" at once and reports that it was watched to the end.
using System;
using UnityEngine;

public class AdCenter : MonoBehaviour
{
    /// <summary>Raised when a rewarded video was watched to the end.</summary>
    public static event Action incetivisedVideoCompleted;

    public void ShowInterstitialAd()
    {
        Debug.Log("AdCenter: interstitial ad shown");
    }

    public void ShowIncentivizedAd()
    {
        Debug.Log("AdCenter: rewarded video shown and completed");
        incetivisedVideoCompleted?.Invoke();
    }
}
