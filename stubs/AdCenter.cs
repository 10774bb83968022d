// Stand-in for the ad network. No ads are fetched: the interstitial is only printed, and the
// rewarded video "plays" at once and, a frame later, reports that it was watched to the end.
using System;
using System.Collections;
using UnityEngine;

public class AdCenter : MonoBehaviour
{
    /// <summary>Raised when a rewarded video was watched to the end.</summary>
    public static event Action incetivisedVideoCompleted;

    public void ShowInterstitialAd()
    {
        Debug.Log("AdCenter: interstitial ad shown");
    }

    /// <summary>The network reports the end of the video on the next frame, not inside this call.</summary>
    public void ShowIncentivizedAd()
    {
        Debug.Log("AdCenter: rewarded video shown");
        StartCoroutine(VideoCompleted());
    }

    IEnumerator VideoCompleted()
    {
        yield return null;
        Debug.Log("AdCenter: rewarded video completed");
        incetivisedVideoCompleted?.Invoke();
    }
}
