/*
 * Plays a rewarded ad and applies its reward when AdCenter's completion event fires. PlayVideo
 * records whether the ad is a save-me before showing it. The handler then either continues the
 * game or grants 20 coins, and afterwards resets both save-me flags for the next ad.
 */
using UnityEngine;

public class VideoHelper : MonoBehaviour
{
	const int miVideoAdReward = 20;
	bool mbIsSaveMe;
	
	void Start()
	{}
	
	void OnEnable()
	{
		// The subscription is paired with OnDisable, so completions are handled only while this
		// object is enabled.
		AdCenter.incetivisedVideoCompleted += onAdViewedEvent;
	}

	void OnDisable()
	{
		AdCenter.incetivisedVideoCompleted -= onAdViewedEvent;
	}
	
	public void PlayVideo(bool _bIsSaveMe)
	{
		mbIsSaveMe = _bIsSaveMe;
		PlayVideoAd();
	}
	
	void PlayVideoAd()
	{
		Persistent<AdCenter>.Instance.ShowIncentivizedAd();
	}

	void onAdViewedEvent()
	{
		Debug.Log("ad success returned");
		if(mbIsSaveMe)
		{
			GetComponent<GUIListener>().ContineGame();
			if(GetComponent<GUIListener>().SaveMeFreeBtn.activeInHierarchy)
			{
				GetComponent<GUIListener>().SaveMeFreeBtn.SetActive(false);
			}
		}
		else
		{
			GUIListener objGuiListner = GetComponent<GUIListener>();
			int iInitialcoin = BallSwipeController.gemsCollected;
			// For example, with 35 gems the counter animates from 35 to 55 over 2 seconds.
			int iFinalcoin = iInitialcoin + miVideoAdReward;
			
			StartCoroutine(objGuiListner.GameHudCoinsTextCounter(iInitialcoin, iFinalcoin, 2f));
			objGuiListner.ShowRewardInteraction(miVideoAdReward);
			Persistent<Analytics>.Instance.VideoRewardAwarded (miVideoAdReward, "coin");
		}
		GUIListener.saveMeCalled = false;
		mbIsSaveMe = false;
	}
}
