/*
 * Runs the tutorial scene's menus and HUD. Start caches the child panels into static fields, and
 * Update copies ball counters into the HUD texts each frame. The public listeners, wired to UI
 * buttons, show or hide panels through animations and toggle pause via Time.timeScale. They also
 * read and write settings, scores, coins and world unlocks through one Preferences object. The
 * static flags outlive scene loads, so values set before LoadLevel are still there for the next
 * scene's scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.Text;
using UnityStandardAssets.ImageEffects;

public class GUIListener_tutorial : MonoBehaviour
{
	public GameObject ball;
	/// <summary>
	/// Static, so the value LoadLevel stores here outlives the scene change it starts.
	/// </summary>
	public static int bg = 0;
	/// <summary>
	/// Set by EnableUserWorld to the index of the world just unlocked or picked.
	/// </summary>
	public static int changeWorld = 0;

	public static bool startNewGame = true;

	public enum GameMode
	{
		Paused,
		Running
	};

	public enum eWorld
	{
		world1,
		world2,
		world3,
		world4
	};

	public  GameObject hudCoinsText;
	public  GameObject hudGemsText;
	public  GameObject hudScoreText;
	public  GameObject speedText;

	/// <summary>
	/// Static panel references are filled in Start from this object's children, so they hold
	/// whatever the most recent Start found.
	/// </summary>
	public static GameObject StorePanel;
	public static  GameObject EndPanel;
	public static  GameObject PlayPanel;
	public static  GameObject PausePanel;
	public static  GameObject SettingPanel;
	public static  GameObject ETPanel;
	public static  GameObject Hud;
	public static  GameObject LanguagePanel;
	public   GameObject HighScore_txt;
	public   GameObject NewHighScore_txt;
	public   GameObject LanguageHeading_txt;
	public   GameObject PlayBtn_txt;
	public   GameObject[] WorldCost_txt;
	public   GameObject[] WorldCoin_img;
	public Sprite[]  WorldBg_img;
	/// <summary>
	/// Coin cost per world, indexed like WorldCost_txt; the locked label always shows entry 0.
	/// </summary>
	private int[] miWorldCost = {1000,1000,1000,1000,1000};

	/// <summary>
	/// Passed with every salted Preferences read or write of the high score, coins and unlocked
	/// worlds.
	/// </summary>
	private string mstrSalt = "SALT_PLACEHOLDER";

	public static bool active = false;

	public static int gs_iLanguageType = 0;

	private Preferences mobjPreferences = new Preferences();

	public GameMode meGameMode;

	public static bool saveMeCalled = false;

	public GameObject Vibration_btn;
	public GameObject Sound_btn;
	public GameObject WorldTab_btn;
	public GameObject GemsTab_btn;


	private eWorld meWorld;

	/// <summary>
	/// True while the store was opened from the end screen. StoreBtnListener_endGame sets it and
	/// HomeButtonListner clears it. The back buttons and DisableShopPanel read it to pick where to
	/// return.
	/// </summary>
	private bool mbIsEndGamePanelActivated = false;

	// Use this for initialization
	void Start ()
	{
		// Get all the Panels
		ETPanel = gameObject.transform.FindChild ("ETPanel").gameObject;
		// FindChild looks only at direct children, so each panel must sit right under this object
		// with exactly this name, or .gameObject throws.
		StorePanel = gameObject.transform.FindChild ("StorePanel").gameObject;
		EndPanel = gameObject.transform.FindChild ("EndPanel").gameObject;
		PlayPanel = gameObject.transform.FindChild ("PlayPanel").gameObject;
		PausePanel = gameObject.transform.FindChild ("PausePanel").gameObject;
		SettingPanel = gameObject.transform.FindChild ("SettingPanel").gameObject;
		Hud = gameObject.transform.FindChild ("HeadsUpDisplay").gameObject;
		LanguagePanel = gameObject.transform.FindChild ("Language").gameObject;
		
		// startNewGame is false only after HomeButtonListener, so coming back home shows the play
		// panel at once.
		if (!startNewGame) {
			PlayPanel.SetActive (true);
		}
		
		meGameMode = GameMode.Running;


		// int.Parse throws unless the stored language is an integer string.
		LanguagePrefs.gs_iLanguageType = int.Parse(new Preferences().Language);
	}

	// Update is called once per frame
	void Update ()
	{
		// Gems and coins come from BallSwipeController, while the score comes from
		// BallSwipeController_tutorial, cut to whole units (37.9 shows 37).
		hudGemsText.GetComponent<Text> ().text = BallSwipeController.gemsCollected.ToString ();
		hudCoinsText.GetComponent<Text> ().text = BallSwipeController.coinsCollected.ToString ();
		hudScoreText.GetComponent<Text> ().text =  ((int)BallSwipeController_tutorial.distanceTraveled).ToString ();
		// Escape only pauses once the ball has moved. It never unpauses, since ShowPauseMenu just
		// applies the paused state again.
		if (Input.GetKeyDown (KeyCode.Escape) && BallSwipeController_tutorial.distanceTraveled > 0) {
			ShowPauseMenu ();
		}
	}

	//Gui render methods

	public void LoadLevel (int i)
	{      
		bg = i;
		// bg keeps its value across this background load of scene 0 because it is static.
		Application.LoadLevelAsync (0);
	}

	public void PlayButtonListener ()
	{
		active = true;
		startNewGame = true;
		PlayPanel.SetActive (false);
		
		CameraTarget.blur.enabled = false;

		CameraTarget.mainBall.GetComponent<Rigidbody> ().useGravity = true;
		
		ShowHud ();
	}

	public void RePlayButtonListener ()
	{
		CameraTarget.blur.enabled = false;
		
		active = true;
		// bg becomes 4 and scene 0 loads in the background, so ShowHud still acts on the current
		// scene's HUD.
		LoadLevel (4);
		
		ShowHud ();
	}

	


	public void HomeButtonListener ()
	{
		// LoadLevel finishes at end of frame, so the panel and HUD calls below still act on the
		// current scene. Time runs again and the tutorial starts over next time.
		Time.timeScale = 1;
		BallSwipeController_tutorial.distanceTraveled = 0;
		Application.LoadLevel (0);
		EnablePlayPanel ();
		
		startNewGame = false;
		CloseHud ();
	}

	public void ShareButtonListener ()
	{
	}

	public void WorldButtonListener ()
	{
	}

	public void UseGemsListener ()
	{

	}
	
	public void CloseUseGemListener ()
	{
		// Swaps the extra-time panel for the end panel with no animation.
		ETPanel.SetActive (false);
		EndPanel.SetActive (true);
	}

	public void LanguageBtnListener(int _iLanguageCOde)
	{
		// The choice is both stored in Preferences and applied at once through LanguagePrefs.
		mobjPreferences.Language = _iLanguageCOde.ToString ();
		LanguagePrefs.gs_iLanguageType = _iLanguageCOde;
		// Turning the heading off and on again reruns OnDisable and OnEnable on it and its
		// children.
		LanguageHeading_txt.SetActive (false);
		LanguageHeading_txt.SetActive (true);
	}
	public void ContinuePlayButtonListener ()
	{
		ShowHud ();
		// Static flag, so it stays set across scene loads until something clears it.
		saveMeCalled = true;
		
		ETPanel.SetActive (false);
		
		BallSwipeController.pauseGame = false;
		CameraTarget.mainBall.SetActive (true);
		// Continuing costs 50 distance units, so 812 becomes 762. The ball goes back to x 0, y 0.6
		// on its current z, with physics and gravity on.
		BallSwipeController.distanceTraveled -= 50;
		CameraTarget.mainBall.transform.position = new Vector3 (0,0.6f,CameraTarget.mainBall.transform.position.z);		
		CameraTarget.mainBall.GetComponent<Rigidbody> ().isKinematic = false;
		CameraTarget.mainBall.GetComponent<Rigidbody> ().useGravity = true;


		CameraTarget.blur.enabled = false;
		active = true;
	}

	public void SettingButtonListener ()
	{
		DisablePlayPanel ();
		EnableSettingPanel ();
		SetupSettingBtnText ();
	}

	public void ShopButtonListener ()
	{
		DisablePlayPanel ();
		EnableShopPanel ();
	}

	public void TutorialButtonListener()
	{
	}

	public void LanguageListener()
	{
		DisablePlayPanel ();
		EnableLanguagePanel ();
	}
	public void LanguageBackListener()
	{
		DisableLanguagePanel ();
		EnablePlayPanel ();
	}

	public void SoundBtnListener(GameObject _objGo)
	{
		// The label comes from the value before the flip, matching SetupSettingBtnText: true shows
		// the Off string, false the On string. So after sound is turned off, the label reads the
		// On string.
		if (mobjPreferences.Sound) {
			_objGo.GetComponent<Text> ().text=StringConstats.gstr_pSoundOn;
			mobjPreferences.Sound=false;
		} else {
			_objGo.GetComponent<Text> ().text=StringConstats.gstr_pSoundOff;
			mobjPreferences.Sound=true;
		}
	}

	public void VibrationBtnListener(GameObject _objGo)
	{
		// Same pattern as SoundBtnListener, for the vibrate preference.
		if (mobjPreferences.Vibrate) {
			_objGo.GetComponent<Text> ().text=StringConstats.gstr_pVibrationOn;
			mobjPreferences.Vibrate=false;
		} else {
			_objGo.GetComponent<Text> ().text=StringConstats.gstr_pVibrationOff;
			mobjPreferences.Vibrate=true;
		}
	}

	public void DropaMailListener()
	{
	}

	public void RestorePurchaseListener()
	{
	}

	public void SettingBackBtnListener ()
	{
		DisableSettingPanel ();
		// Only the main-menu route returns to the play panel; from the end screen the settings
		// just close.
		if (!mbIsEndGamePanelActivated) {
			EnablePlayPanel ();
		}
	}

	public void ShopBackBtnListener ()
	{
		DisableShopPanel ();
		// Returns to whichever screen opened the store.
		if (mbIsEndGamePanelActivated) {
			EnableEndgameScreen ();
		} else {
			EnablePlayPanel ();
		}
	}

	public void ShopGemsBtnClicked ()
	{
		GemsTab_btn.SetActive (true);
		WorldTab_btn.SetActive (false);
		CloseHud ();
	}
	public void ShopWorldBtnClicked ()
	{
		WorldTab_btn.SetActive (true);
		GemsTab_btn.SetActive (false);
		SetWorldAsSelected ();
		CloseHud ();
	}

	private void SetWorldAsSelected()
	{
		// The unlock string has one character per world: '0' is locked and any other character
		// counts as unlocked. It must be at least as long as WorldCost_txt, and WorldSelected must
		// be a valid index, or the indexing throws.
		string unlockString = mobjPreferences.GetUserUnlockedWorld (mstrSalt);
		for (int i = 0; i < WorldCost_txt.Length; i++) {
			if (unlockString [i] == '0') {
				SetWorldAsLocked (WorldCost_txt [i]);
			} else {
				SetWorldAsUnlocked (WorldCost_txt [i]);
			}
		}
		// Runs after the loop so the selected world's label replaces its cost or blank text.
		WorldCost_txt [mobjPreferences.WorldSelected].GetComponent<Text> ().text = StringConstats.gstr_pSelected;
	}

	private void SetWorldAsLocked(GameObject _objGo)
	{
		// Each label's parent needs children named BlackBand (with an Image) and CoinImage.
		// WorldBg_img[0] is the locked band and [1] the unlocked one.
		_objGo.transform.parent.transform.FindChild ("BlackBand").gameObject.GetComponent<Image> ().sprite = WorldBg_img [0];
		_objGo.transform.parent.transform.FindChild ("CoinImage").gameObject.SetActive (true);
		_objGo.GetComponent<Text> ().color = Color.white;
		_objGo.GetComponent<Text> ().text = miWorldCost [0].ToString ();
	}
	private void SetWorldAsUnlocked(GameObject _objGo)
	{
		_objGo.transform.parent.transform.FindChild ("BlackBand").gameObject.GetComponent<Image> ().sprite=WorldBg_img[1];
		_objGo.transform.parent.transform.FindChild ("CoinImage").gameObject.SetActive (false);
		_objGo.GetComponent<Text> ().text = string.Empty;
		_objGo.GetComponent<Text> ().color = Color.black;
	}

	public void WorldBuyBtnListener(int iWorld)
	{
		// A '0' at the world's index means locked, so the tap tries to buy it; otherwise it just
		// selects that world.
		if (mobjPreferences.GetUserUnlockedWorld (mstrSalt) [iWorld] == '0') {
			BuyWorld (iWorld);
		} else {
			EnableUserWorld (iWorld);
		}
	}

	public void BuyCoinsBtnListener(int _iCoins)
	{
		BuyCoins (_iCoins);
	}
	public void PauseBtnListener ()
	{
		Debug.Log ("pause clicked");
		// Running pauses with timeScale 0; Paused restores timeScale 1 and hides the pause panel.
		switch (meGameMode) {
		case GameMode.Running:
			ShowPauseMenu ();
			break;
		case GameMode.Paused:
			Time.timeScale = 1;
			meGameMode = GameMode.Running;
			ClosePauseMenu ();
			break;
		}
	}

	public void StoreBtnListener_endGame ()
	{
		mbIsEndGamePanelActivated = true;
		DisablEndgameScreen ();
		EnableShopPanel ();
	}

	public void HomeButtonListner ()
	{
		mbIsEndGamePanelActivated = false;
		DisablEndgameScreen ();
		EnablePlayPanel ();
	}

	public void LeaderBoardBtnListener ()
	{
	}

	public void AchievementBtnListener ()
	{
	}

	public void RateUsBtnListener ()
	{
	}

	public void ShareBtnListner ()
	{
	}

	public void WatchVideoListener ()
	{
	}

	public void ExtraTimeCloseButtonListener()
	{
		EndPanel.SetActive (true);
	}

	public void GiftBtnListener ()
	{
	}

	/// <summary>
	/// Does nothing unless the store was opened from the end screen.
	/// </summary>
	public void StoreBackBtn_EndGamePanel ()
	{
		if (mbIsEndGamePanelActivated) {
			EnableEndgameScreen ();
			StorePanel.SetActive (false);
		}
	}

	public void CloseHud ()
	{
	}

	public void ShowHud ()
	{
		Hud.SetActive (true);
	}

	public void EnableEndgameScreen ()
	{
		EndPanel.SetActive (true);
		// PlayQueued waits for animations already playing on the same component, so these clips
		// start only after the running ones end.
		EndPanel.GetComponent<Animation> ().PlayQueued ("EndPanelForword");
		GetComponent<Animation> ().PlayQueued ("EndPanelActivate");
		CameraTarget.blur.enabled=true;
		ShowHighScore ();
	}

	private void DisablEndgameScreen ()
	{
		
		EndPanel.SetActive (false);
	}

	private void DisablePlayPanel ()
	{
		// Play cuts off whatever is running on this object's Animation, while EnablePlayPanel
		// queues its fade-in behind it.
		gameObject.transform.GetComponent<Animation> ().Play ("PlayPanelFadeOff");
	}

	private void EnablePlayPanel ()
	{
		gameObject.transform.GetComponent<Animation> ().PlayQueued ("PlayPanelFadeIn");
	}

	private void EnableSettingPanel ()
	{
		SettingPanel.SetActive (true);
		SettingPanel.GetComponent<Animation> ().Play ("SettingPanelForword");
	}

	private void DisableSettingPanel ()
	{
		SettingPanel.GetComponent<Animation> ().Play ("SettingPanelReverse");
		GetComponent<Animation> ().Play ("SettingPanelDisable");
	}

	private void EnableShopPanel ()
	{
		StorePanel.SetActive (true);
		StorePanel.GetComponent<Animation> ().Play ("StoreForword 1");
	}

	private void DisableShopPanel ()
	{
		// From the end screen the store is hidden at once; from the menu it animates out.
		if (mbIsEndGamePanelActivated) {
			StorePanel.SetActive (false);
		} else {
			StorePanel.GetComponent<Animation> ().Play ("Store_rev_Forword_copyRev");
			GetComponent<Animation> ().Play ("StorePanelDeActivat");
		}
	}

	private void ShowPauseMenu ()
	{
		PausePanel.SetActive (true);
		// timeScale 0 freezes physics and time-scaled animation until PauseBtnListener or
		// HomeButtonListener sets it back to 1.
		Time.timeScale = 0;
		meGameMode = GameMode.Paused;
	}

	private void ClosePauseMenu ()
	{
		PausePanel.SetActive (false);
	}

	private void ShowHighScore ()
	{

		// The stored high score must parse as an integer, or int.Parse throws.
		int previousHighScore = int.Parse (mobjPreferences.GetHighScore (mstrSalt));
		float highScore = 0;

		if (IsHighScoreAchieved ()) {
			// Whole distance from BallSwipeController, so 812.7 becomes 812, which is both shown
			// and saved.
			float fCurrentScore = (int)BallSwipeController.distanceTraveled;
			HighScore_txt.GetComponent<Text> ().text = fCurrentScore.ToString ();
			highScore = fCurrentScore;
			mobjPreferences.SetHighScore (fCurrentScore.ToString (), mstrSalt);
			NewHighScore_txt.SetActive (true);
		} else {
			//now show high score sceens
			highScore = previousHighScore;
			HighScore_txt.GetComponent<Text> ().text = highScore.ToString ();
			NewHighScore_txt.SetActive (false);
		}
	}

	private bool IsHighScoreAchieved ()
	{
		// Compares the whole distance with the stored whole number, so 812.3 against 812 is no new
		// high score.
		int previousHighScore = int.Parse (mobjPreferences.GetHighScore (mstrSalt));
		return (int)BallSwipeController.distanceTraveled > previousHighScore;

	}

	private void SetupSettingBtnText ()
	{
		if(mobjPreferences.Vibrate)
		{
			Vibration_btn.GetComponent<Text>().text=StringConstats.gstr_pVibrationOff;
		}
		else
		{
			Vibration_btn.GetComponent<Text>().text=StringConstats.gstr_pVibrationOn;
		}
		
		if(mobjPreferences.Sound)
		{
			Sound_btn.GetComponent<Text>().text=StringConstats.gstr_pSoundOff;
		}
		else
		{
			Sound_btn.GetComponent<Text>().text=StringConstats.gstr_pSoundOn;
		}
	}

	private bool BuyWorld (int _iWorld)
	{
		bool bPayment = false;
		// On success the world is unlocked and selected through EnableUserWorld.
		if (ChargeUser (miWorldCost [_iWorld])) {
			EnableUserWorld (_iWorld);
		}

		return bPayment;
	}

	private void EnableUserWorld (int _iWorld)
	{
		string unlockString = mobjPreferences.GetUserUnlockedWorld (mstrSalt);

		System.Text.StringBuilder builder = new System.Text.StringBuilder (unlockString);
		// Marks one world unlocked in place, so "0100" with world 2 becomes "0110". The index must
		// fall inside the string.
		builder [_iWorld] = '1';
		unlockString = builder.ToString ();
		mobjPreferences.SetWorldUnlockStatus (unlockString, mstrSalt);
		mobjPreferences.WorldSelected = _iWorld;
		// The static changeWorld carries the choice outward, then the world labels are redrawn.
		changeWorld = _iWorld;
		SetWorldAsSelected ();
	}

	private bool ChargeUser (int _iCoinsToCharge)
	{
		bool bPayment = false;
		// Passes when stored coins minus the cost is zero or more. 1000 coins against a 1000 cost
		// passes; 999 fails and switches the store to the gems tab.
		if ((int.Parse (mobjPreferences.GetUserEarnedCoins (mstrSalt)) - _iCoinsToCharge) >= 0) {
			bPayment = true;

		} else {
			bPayment = false;
			ShopGemsBtnClicked ();
		}

		return bPayment;
	}

	private bool BuyCoins (int _iCoins)
	{
		bool bIfAmountPaid = false;
		switch (_iCoins) {
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		default:
			break;
		}
		return bIfAmountPaid;
	}

	public void EnableEtPanel ()
	{
		GetComponent<Animation> ().Play ("Et_panelActivate");
	}

	public void EnableLanguagePanel ()
	{
		LanguagePanel.SetActive (true);
		// Activated before the clip plays so the forward animation is visible.
		LanguagePanel.GetComponent<Animation> ().Play ("LanguageForword");
	}

	public void DisableLanguagePanel ()
	{
		LanguagePanel.GetComponent<Animation> ().Play ("LanguageRev");
		GetComponent<Animation> ().Play ("LanguageDisable");
	}

	public void DisableEtPanel ()
	{
		GetComponent<Animation> ().Play ("Et_panel_Deactivate");
	}
}
