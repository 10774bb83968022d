/*
 * Loads saved progress from a Preferences object into static fields on BallSwipeController and
 * GUIListener when the component is enabled. It writes those fields back when the application
 * quits or SaveData is called. Every salted getter and setter is passed mstrSalt. Numbers are
 * stored as strings and read back with int.Parse, which throws if a stored value is not numeric.
 * DontDestroyOnLoad keeps this GameObject alive across scene loads.
 */
using UnityEngine;

//this class stores the prefrence file that keeps earned gems, coins and unlocks
public class DataManager : Persistent<DataManager> {

	private Preferences mobjPreferences = new Preferences();
	private string mstrSalt = "SALT_PLACEHOLDER";
	public float freeGiftInterval = 360.0f;
	public bool isFirstGift = true;
	AsyncOperation mobjAsync;

	public static System.Action mobjActionSaveDb;
	public float lastFreeGiftInterval;

	void Awake()
	{
		// Time.realtimeSinceStartup is in seconds and unaffected by timeScale, so this records how
		// long after startup the object woke.
		lastFreeGiftInterval = Time.realtimeSinceStartup;
		DontDestroyOnLoad(this.gameObject);
	}



	/// <summary>
	/// Reloads only coins and gems from storage, overwriting any unsaved in-memory counts; unlike
	/// OnEnable it skips the genuine check.
	/// </summary>
	public void Init()
	{
		BallSwipeController.coinsCollected =  int.Parse(mobjPreferences.GetUserEarnedCoins(mstrSalt));
		BallSwipeController.gemsCollected =  int.Parse(mobjPreferences.GetUserEarnedGems(mstrSalt));
	}

	public void Detect(GameObject pacman, float radius)
	{
		Vector3 pacman_pos = pacman.transform.position;
		
		Collider[] cols = Physics.OverlapSphere(pacman_pos, radius);
		
		for(int i=0;i<cols.Length;i++)
		{          
		    if (cols[i].gameObject.transform.position.x == pacman_pos.x - 10f)
		    {
		        continue;
		    }
		    else if (cols[i].gameObject.transform.position.x == pacman_pos.x + 10f)
		    {
		        
		    }
		}
		
		
		WWWForm form = new WWWForm();
		form.AddField("bool",0);
	}


	/// <summary> CORE START
	/// import details like Coins, New World Purchase, New Ball etc anytime Application start
	/// </summary>
	void OnEnable()
	{
		// Unity calls OnEnable after Awake and again on every re-enable, so each re-enable
		// replaces the static values with the last saved ones.
		if(IsApplicatoinGenuin()){
			BallSwipeController.coinsCollected =  int.Parse(mobjPreferences.GetUserEarnedCoins(mstrSalt));
			BallSwipeController.gemsCollected =  int.Parse(mobjPreferences.GetUserEarnedGems(mstrSalt));
			GUIListener.mstrWorldUnlockStatus = mobjPreferences.GetUserUnlockedWorld(mstrSalt);
			GUIListener.mstrBallUnlockStatus = mobjPreferences.GetUserUnlockedBall(mstrSalt);
			GUIListener.miTodaysBest = mobjPreferences.TodaysBest;
			GUIListener.miWorldSelected = mobjPreferences.WorldSelected;
			GUIListener.miBallSelected = mobjPreferences.BallSelected;
			GUIListener.miNoOfTimesPlayed= mobjPreferences.PlayedNoOfTimes;
			// Convert.ToBoolean on a string accepts only "True" or "False" (any case), which
			// matches what SaveData writes through bool.ToString().
			GUIListener.mbRateUsUsed= System.Convert.ToBoolean(mobjPreferences.GetUserRateUsStatus(mstrSalt));
			GUIListener.mbSaveMeUsed= mobjPreferences.SaveMeUsed;
			GUIListener.mbIsAdFree= System.Convert.ToBoolean(mobjPreferences.GetUserRateUsStatus(mstrSalt));
			GUIListener.miTodaysBest= mobjPreferences.TodaysBest;
			

			GUIListener.miLifetimeHighScore= int.Parse(mobjPreferences.GetHighScore(mstrSalt));
			GUIListener.miLifetimeHighScore_withGem= int.Parse(mobjPreferences.GetHighScoreWithGem(mstrSalt));
			GUIListener.miLifetimeHighScore_NoGemsUsed= int.Parse(mobjPreferences.GetHighScoreWithoutGemUse(mstrSalt));
			GUIListener.mstrAchievementsUnlocked = mobjPreferences.AchievementsUnlocked;
		}
		else
		{
			BallSwipeController.coinsCollected =  100;
		}
	}

	/// core end here


	void OnApplicationQuit ()
	{
		// Saving here keeps values changed since the last explicit SaveData call.
		SaveData();
	}


	/// <summary>
	/// Stores the unlock string and the selected index together, so the saved selection always
	/// comes from the same moment as the saved unlock state.
	/// </summary>
	public void SetWorldUnlockStatus(string _strSalt)
	{
		mobjPreferences.SetWorldUnlockStatus(GUIListener.mstrWorldUnlockStatus,_strSalt);
		mobjPreferences.WorldSelected=GUIListener.miWorldSelected;
	}
	public void SetBallUnlockStatus(string _strSalt)
	{
		mobjPreferences.SetBallUnlockStatus(GUIListener.mstrBallUnlockStatus,_strSalt);
		mobjPreferences.BallSelected=GUIListener.miBallSelected;
	}


	//for unity's genuine check
	private bool IsApplicatoinGenuin()
	{

		if(Application.genuineCheckAvailable)
		{
		}

		return true;
	}


	/// <summary>
	/// Writes back the fields that OnEnable reads, as strings through ToString, so they round-trip
	/// through int.Parse and Convert.ToBoolean.
	/// </summary>
	public void SaveData()
	{
		if(IsApplicatoinGenuin()){		
			mobjPreferences.SetUserEarnedCoins(BallSwipeController.coinsCollected.ToString(),mstrSalt); 
			mobjPreferences.SetUserEarnedGems(BallSwipeController.gemsCollected.ToString(),mstrSalt); 
			mobjPreferences.PlayedNoOfTimes= GUIListener.miNoOfTimesPlayed;  
			mobjPreferences.TodaysBest= GUIListener.miTodaysBest; 
			mobjPreferences.SetRateUsStatus(GUIListener.mbRateUsUsed.ToString(),mstrSalt); 
			mobjPreferences.SetHighScore(GUIListener.miLifetimeHighScore.ToString(),mstrSalt); 
			mobjPreferences.SetHighScoreWithGem(GUIListener.miLifetimeHighScore_withGem.ToString(),mstrSalt);
			mobjPreferences.SetHighScoreWithoutGem(GUIListener.miLifetimeHighScore_NoGemsUsed.ToString(),mstrSalt);
			mobjPreferences.AchievementsUnlocked = GUIListener.mstrAchievementsUnlocked;
			mobjPreferences.SaveMeUsed= GUIListener.mbSaveMeUsed;

			SetWorldUnlockStatus(mstrSalt);
			SetBallUnlockStatus(mstrSalt);
			SetWorldUnlockStatus(mstrSalt);
			
		// PlayerPrefs.Save flushes pending preference writes to disk at once rather than waiting
		// for Unity to write them on a normal quit.
		PlayerPrefs.Save();
			
		}
	}

}
