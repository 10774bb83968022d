/*
 * Each time the object is enabled, it shows or hides itself according to a serialized mode. The
 * save-me tutorial shows while the save-me flag in GUIListener is unset. The free save-me widget
 * shows once that flag is set. The ball offer shows when a locked ball is affordable.
 */
using UnityEngine;

public class UiEnableHelper : MonoBehaviour, ISaveMeHelper
{
	[SerializeField]
	private DecisionMode mDecisionMode;
	void OnEnable()
	{
		EnableWidget();
	}
	private void EnableWidget()
	{
		switch(mDecisionMode)
		{
		case DecisionMode.FingerSaveMeTuto:
			gameObject.SetActive(CheckEnableConditions());
			break;
		case DecisionMode.SaveMeForFree:
			gameObject.SetActive(!CheckEnableConditions());
			break;
		case DecisionMode.BallUnlockOfer:
			gameObject.SetActive(IsBallAvailable());
			GetComponent<Animator>().enabled = IsBallAvailable();
			break;
		default:
			break;
		}
	}
	public bool IsBallAvailable()
	{
		bool bIsBallAvailable = false;
		for(int i = 0; i<=GUIListener.miBallCost.Length-1; i++)
		{
			// A ball counts when gems cover its cost and its status character is '0'. For example,
			// a cost of 50 with 60 gems and status '0' gives true. The loop does not stop early,
			// so any one match makes the result true.
			if(BallSwipeController.gemsCollected >= GUIListener.miBallCost[i] && GUIListener.mstrBallUnlockStatus[i] == '0')
			{
				bIsBallAvailable = true;
			}
		}
		return bIsBallAvailable;
	}
	public bool CheckEnableConditions()
	{
		return !GUIListener.mbSaveMeUsed;
	}
	private enum DecisionMode
	{
		FingerSaveMeTuto,
		SaveMeForFree,
		BallUnlockOfer,
	}
}
