/*
 * When enabled, writes the collected gem count to this object's Text; the Coins and HighScore
 * choices leave the text unchanged.
 */
using UnityEngine;

public class ShowResultUI : MonoBehaviour {

	[SerializeField] 
	private eTextType meTextType;
	
	private enum eTextType
	{
		Gems,
		Coins,
		HighScore,
	}
	
	void OnEnable()
	{
		switch(meTextType)
		{			
		case eTextType.Gems:
			{
				GetComponent<UnityEngine.UI.Text>().text = BallSwipeController.gemsCollected.ToString();
				
				break;
			}
		}
	}
	
	void OnDisable()
	{
	}
}
