/*
 * Once per calendar day on enable, stores today's short date under PlayerPrefs key "date" and
 * resets the play count and today's best in both Preferences and GUIListener.
 */
using UnityEngine;
using System;
public class Notifications : MonoBehaviour {
	
	int _NotificationDelay = 86400;
	
	Preferences mobjPref = new Preferences();
	
	
	void OnEnable(){
		ChangeDate ();
		
	}
	
	void ChangeDate()
	{
		
		if (DateTime.Today.ToShortDateString ().Equals (PlayerPrefs.GetString ("date")))
						return;
				
				
		PlayerPrefs.SetString ("date", DateTime.Today.ToShortDateString ());
				
				
		mobjPref.PlayedNoOfTimes = 0;
		GUIListener.miNoOfTimesPlayed = 0;		
		
		
		mobjPref.TodaysBest = 0;
		GUIListener.miTodaysBest = 0;
	}
}
