/*
 * Shows or hides its own GameObject on enable. It stays shown only if the gem count in
 * BallSwipeController reaches the price of a world or ball still marked '0' in GUIListener's
 * unlock strings.
 */
using UnityEngine;

public class NotificationShop : MonoBehaviour {
	
	int[] miWorldCost = new int[]{0,0,900,750,1200};
	int[] miBallCost = new int[]{0,0,900,750,1200};
	int miNoOfNotificationsToDispplay = 1;
	
	
	
	
	void OnEnable(){
		
		
		
			if( DoNotifyUser()){
			
			
			gameObject.SetActive(true);
			
			
		}
		
		else
			
			gameObject.SetActive(false);
		
		
	}
	
	
	bool DoNotifyUser(){
		
		
		
		
		// The counter restarts at zero on each check and counts matches from both lists together.
		miNoOfNotificationsToDispplay =0;
		
		bool blnNotificationRequired = false;
		
		int index=0;
		foreach(int i in miWorldCost)
		{
			
			
			
			// Cost i is paired with character i of the status string. With 800 gems, a locked
			// index 3 (cost 750) qualifies, while a locked index 2 (cost 900) does not.
			if(BallSwipeController.gemsCollected >= i && GUIListener.mstrWorldUnlockStatus[index]== '0'){
				
				
				
				blnNotificationRequired = true;
				miNoOfNotificationsToDispplay++;
				
				
			}
			
			
			
			index++;
			
		}
		
		index = 0;
		
		
		foreach(int i in miBallCost)
		{
			
			
			if(BallSwipeController.gemsCollected >= i && GUIListener.mstrBallUnlockStatus[index] == '0'){
				
				
				
				
				blnNotificationRequired = true;
				
				miNoOfNotificationsToDispplay++;
				
			}
			
			
			index++;
		}
		
		
		
		
		return blnNotificationRequired;
		
	}
	
}
