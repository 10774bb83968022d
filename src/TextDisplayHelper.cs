/*
 * Shows the collected gem count when enabled, and again each time RewardSplash raises
 * mVideoCompleted. Subscribing in Awake and unsubscribing in OnDestroy tie the handler to this
 * object's lifetime. The handler ignores its reward argument and meTextType.
 */
using UnityEngine;

public class TextDisplayHelper : MonoBehaviour 
{
	[SerializeField] 
	private eTextType meTextType;
	
	private enum eTextType
	{
		Gems,
		Coins,
		HighScore,
		FBStatus,
	}

	void Awake()
	{
		RewardSplash.mVideoCompleted += ShowGemText;
	}

	void OnDestroy()
	{
		RewardSplash.mVideoCompleted -= ShowGemText;
	}
	
	void OnEnable()
	{
		ShowText ();

	}	
	
	void ShowText()
	{
		switch(meTextType)
		{			
		case eTextType.Gems:
		{
				GetComponent<UnityEngine.UI.Text>().text = BallSwipeController.gemsCollected.ToString ();
						
						break;
				}
		case eTextType.FBStatus:
		{
			
			break;
		}
		}
	}

	void ShowGemText(int _iReward)
	{
		GetComponent<UnityEngine.UI.Text> ().text = BallSwipeController.gemsCollected.ToString ();
	}
}
