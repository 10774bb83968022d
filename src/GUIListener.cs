/*
 * Runs the game's menus and the life of a run from one component. Start finds the panels under
 * this object, keeps them in static fields, and then either shows the play panel or, when
 * startNewGame survived a scene reload, counts straight into a run. Handlers switch panels and
 * record the visible screen in mePopup, which Escape and the back buttons read. A run freezes
 * through BallSwipeController.pauseGame, ball physics and camera blur, and each resume pairs
 * PlayCountDown with a coroutine that unfreezes it a little over two seconds later. Gems, coins
 * and distance live in BallSwipeController statics, while unlocks and achievements are kept as
 * '0'/'1' character strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GUIListener :MonoBehaviour {

	public GameObject ball;
	public static int bg = 0;
    public GameObject hudCoinsText, hudGemsText, hudScoreText, speedText, EtGemReq_txt, ConfirmPanel_text,Confirm_msgText,mobjPrice;
    /// <summary>
    /// Filled by name lookup in Start. Because these are static, the GUIListener that ran Start
    /// last owns them, and they can be reached without an instance.
    /// </summary>
    public static GameObject StorePanel, EndPanel, PlayPanel, PausePanel, SettingPanel, ETPanel, LanguagePanel, Tutorial_panel, GamePlayHud, Splash_panel, ConfirmPanel, Msg_panel, IAP_panel, mobjBallAvailable;
    public GameObject SplashReward_panel, EndPanel_gem_img, EndPanel_gem_text, EndPanel_Video_heading_text, EndPanel_Video_Heading_image, EndPanel_Video_Gem_imge, EndPanel_Video_Gem_count, BestScoreEffect;
    public GameObject HighScore_txt, NewHighScore_txt, LanguageHeading_txt, PlayBtn_txt, TutoNext_btn, TutoPre_btn;
    public  GameObject SaveMeFreeBtn;
    public  GameObject MsgBox_msg_txt,Timer_txt,Reward_Timer_txt;
    public GameObject HudScoreText,HudCoinText,HudGemText;
    /// <summary>
    /// Set to the chosen world index in EnableUserWorld, next to miWorldSelected.
    /// </summary>
    public static int changeWorld=0;
    public GameObject SplashPanel_LoadingInfo_txt, SplashPanel_img,mobjRewardFlash;
  
	/// <summary>
	/// Set once an end-screen offer (video or gift) is taken. A later return to the end screen then
	/// calls StopRwardAnimation.
	/// </summary>
	private bool mbIsOfferUsed=false; 

    public GameObject BlinkShareBtn_Animated, BlinkShareBtn_Normal;
    public GameObject EndPanel_giftBox_heading_text, EndPanel_giftBox_Coins_text, EndPanel_giftBox_Coins_image, EndPanel_giftBox_Heading_image, mobjEndPanel_watchVideoBtn;
    public GameObject[] WorldCost_txt,Offers_widgets, BallCost_txt;
    public GameObject OffersUnlockableBallImg;
    public GameObject mobjParticle;
    GameObject mobjCameraMain,  mobjAudioSource;
    /// <summary>
    /// True only while the tutorial was opened from Play rather than from its own button.
    /// TutorialNextBtnListener reads it to decide whether leaving the tutorial starts a run.
    /// </summary>
    bool mbIsPlayRunEnabled { get; set; }

    public Sprite[] WorldBg_img, BallsSprites;

    int miHighScore;

    AsyncOperation mobjAsync;

    public static bool active = false;
    /// <summary>
    /// Static, so it survives the scene reload started by LoadGameScene. Start reads it to choose
    /// between the play panel and an immediate countdown.
    /// </summary>
    public static bool startNewGame = false;
    public static bool saveMeCalled = false;
    public bool mbIsHighScoreAchicved = true;
    public static bool mbIsTutoOn = false;

    public static bool mbSaveMeUsed = false;
    /// <summary>
    /// False from PlayCountDown until the matching resume coroutine ends, so the pause button and
    /// Escape cannot toggle pause during a countdown.
    /// </summary>
    private bool mbPauseAllow = true;
    /// <summary>
    /// Gem price of the current continue. EnableEtPanel raises it by 10 per offer, and
    /// IsHighScoreAchieved reads it to pick a leaderboard.
    /// </summary>
    private int miSaveMeCount=0;
    // Gems a running GameHudCoinsTextCounter has still to add; OnDisable credits them if a scene
    // load stops the counter first.
    private int miGemsToCount = 0;
    /// <summary>
    /// Counts rate prompts shown. IsRateUsAvailable allows counts 0 to 2, so the prompt appears at
    /// most three times.
    /// </summary>
    public static int miNoOfTimesRateUsShowed=0;

    /// <summary>
    /// Gem prices indexed by world number. BuyWorld never charges index 1 and sends it to a share
    /// request instead; index 0 is unlocked in the default status string.
    /// </summary>
    private static int[] miWorldCost = new int[] { 0, 0, 500, 1000, 2500, 5000, 10000, 15000 };
    /// <summary>
    /// Gem prices indexed by ball number, also scanned by IsBallAvaialbleToUnlock. BuyBall sends
    /// index 1 to a share request instead of charging it.
    /// </summary>
    public static int[] miBallCost = new int[] { 0, 0, 500, 1000, 1500 };
    /// <summary>
    /// Set while the message box is up, so EscapeClickd closes the box before doing anything else.
    /// </summary>
    private bool mbIsMsgBoxOn = false;
    /// <summary>
    /// miTodaysBest is raised every frame from the live distance and merged with the stored
    /// preference in OnEnable and OnDisable. miNoOfTimesPlayed restarts at 0 after a rate prompt.
    /// </summary>
    internal static int miTodaysBest = 0,miNoOfTimesPlayed=0, miLifetimeHighScore_withGem=0, miLifetimeHighScore_NoGemsUsed = 0, miLifetimeHighScore=0; 
    internal static int gs_iLanguageType = 0;

    /// <summary>
    /// mbRateUsUsed is set when the rate widget is shown or pressed; the next
    /// IncreateNoOfTimesPlayed clears it and restarts the play count.
    /// </summary>
    internal static bool mbRateUsUsed=false,mbIsAdFree=false, mbIsShopOn = true;
    /// <summary>
    /// One character per world or ball, '1' unlocked and '0' locked, indexed by the same number as
    /// the cost arrays. By default only index 0 is unlocked, and every index used must stay below
    /// the string length.
    /// </summary>
    internal static string mstrWorldUnlockStatus = "1000000000", mstrBallUnlockStatus = "1000000000";
    private string mstrSalt = "SALT_PLACEHOLDER";
    /// <summary>
    /// Characters 0–3 flag the 500/1000/2500/5000 distance achievements, 4–6 the 25/100/500 games
    /// achievements, and 7 the share achievement; character 8 holds a booster count. Code here
    /// indexes up to 8, so the string needs at least nine characters.
    /// </summary>
    internal static string mstrAchievementsUnlocked;
    internal static int miWorldSelected = 0, miBallSelected = 0;
    /// <summary>
    /// Decides what ConfirmYesTransit does on Yes. While it is QuitApp, EscapeClickd does nothing.
    /// </summary>
    internal enum eConfirmType
    {
        QuitApp,
        Default

    }
    internal enum GameMode
    {
        Paused,
        Running
    };

    static System.Collections.Generic.Dictionary<string, int> av;

    private void StartShareBtnAnimation()
    {
        BlinkShareBtn_Animated.SetActive(true);
        BlinkShareBtn_Normal.SetActive(false);
    }
    private void StopShareBtnAnimation()
    {
        BlinkShareBtn_Animated.SetActive(false);
        BlinkShareBtn_Normal.SetActive(true);
    }
    /// <summary>
    /// Selects the branch PauseBtnListener takes. It is set to Running at Start and after the
    /// first-run countdown.
    /// </summary>
    internal GameMode meGameMode;
  
    public bool gamePaused = false;
    public GameObject Vibration_btn;
    public GameObject Sound_btn;
    public GameObject TodayBestScore_img;
	public GameObject WorldTab_btn;
	public GameObject GemsTab_btn;
    Preferences mobjPreferences = new Preferences();
    /// <summary>
    /// The screen that Escape and ShowPreviousEnabledPanel act on. The Enable… methods and handlers
    /// set it as panels change.
    /// </summary>
    ePopup mePopup;
    eConfirmType meConfirmType;
    internal enum ePopup
    {
        PlayPanel,
        PauseClickd,
        ShopPanel,
        IAP_panel,
        EndPanel,
        SettingPanel,
        LanguagePanel,
        PlayingGame,
        DefaultPanel,
        TutorialPanel
    }
    /// <summary>
    /// mbIsEndGamePanelActivated is true when the store, IAP or settings screen sits over the end
    /// screen, so their back buttons return there and EnableEndgameScreen skips rescoring.
    /// mbIsEtEnable marks a continue that could not be paid.
    /// </summary>
    bool mbIsEndGamePanelActivated = false,mbIsEtEnable=false;
    bool IsSocialShareDone = false;
    /// <summary>
    /// Next presses minus Previous presses; from page 1 on, Next leaves the tutorial.
    /// </summary>
    int miTutoPage;
    SoundMgr mobjSoundMgr;
    void Awake()
    {

    }
	/// <summary>
	/// Order matters. DataManager is initialised first, the panels are found before ShowGameHud
	/// touches GamePlayHud, and mobjCameraMain is set last, so GameCenter calls in handlers depend
	/// on Start having finished. A missing named child makes .gameObject throw a
	/// NullReferenceException.
	/// </summary>
	void Start () {
        Persistent<DataManager>.Instance.Init();
        ETPanel = gameObject.transform.FindChild("ETPanel").gameObject;
        StorePanel = gameObject.transform.FindChild("StorePanel").gameObject;
        EndPanel = gameObject.transform.FindChild("EndPanel").gameObject;
        PlayPanel = gameObject.transform.FindChild("PlayPanel").gameObject;
        PausePanel = gameObject.transform.FindChild("PausePanel").gameObject;
        SettingPanel = gameObject.transform.FindChild("SettingPanel").gameObject;
        GamePlayHud = gameObject.transform.FindChild("GamePlayHUD").gameObject;
        LanguagePanel = gameObject.transform.FindChild("Language").gameObject;
        Tutorial_panel = gameObject.transform.FindChild("TutorialPanel").gameObject;
        Splash_panel = gameObject.transform.FindChild("LoadingScreenSplash").gameObject;
        ConfirmPanel = gameObject.transform.FindChild("Confirm_panel").gameObject;
        Msg_panel = gameObject.transform.FindChild("Msg_panel").gameObject;
        IAP_panel = gameObject.transform.FindChild("IAP_panel").gameObject;
        // Keeps the ball controller's object so SetBallAsSelected can tell whether a ball is
        // present.
        mobjBallAvailable = FindObjectOfType<BallSwipeController>().transform.gameObject;
        mobjSoundMgr = GetComponent<SoundMgr>();
        mobjSoundMgr.mbIsSoundOn = mobjPreferences.Sound;
        mobjSoundMgr.mbIsVibrationOn = mobjPreferences.Vibrate;
        // Tells analytics whether this load is a direct replay or a menu start.
        Persistent<Analytics>.Instance.GamePlay(startNewGame);
        ShowGameHud();
        mePopup = ePopup.PlayingGame;
        // A plain load shows the play panel and hides score and pause. A reload from
        // RePlayButtonListener skips the menu: the ball stays weightless under blur until
        // ReplayGameCount releases it 2.5 s later.
        if (!startNewGame)
        {
            EnablePlayPanel();
            CloseGameHud();
        }
        else
        {
            PlayCountDown();
            CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = false;
            CameraTarget.blur.enabled = true;
          StartCoroutine(ReplayGameCount());
            
        }
        // Running is set on both paths, so the first pause press always takes the pause branch.
        meGameMode = GameMode.Running;
        meConfirmType = eConfirmType.Default;
        LanguagePrefs.gs_iLanguageType = new LanguagePrefs().gs_ipLanguageType;
        // Puts the lifetime best in the score slot and the current coin and gem totals in theirs.
        SetGameHudText(miLifetimeHighScore.ToString(), BallSwipeController.coinsCollected.ToString(), BallSwipeController.gemsCollected.ToString());
        mobjCameraMain = Camera.main.gameObject;

        if (!startNewGame)
        {
            CloseHud();
        }

    }
    public void SdkTest()
    {
       

    }

	// Update is called once per frame
	void Update () {
        // Every frame the BallSwipeController totals are mirrored into the HUD and today's best is
        // raised to the current distance; the true/false result of that check is dropped here.
        hudGemsText.GetComponent<Text>().text = BallSwipeController.gemsCollected.ToString();  
        hudCoinsText.GetComponent<Text>().text=BallSwipeController.coinsCollected.ToString();
        IsTodaysScoreIsBeaten((int)BallSwipeController.distanceTraveled);
        // On the end screen the score text is left alone so it keeps the final distance.
        // miHighScore falls back to the lifetime best if nothing has set it.
        if (mePopup == ePopup.EndPanel)
        {
            if (miHighScore <= 0)
            {
                miHighScore = miLifetimeHighScore;
            }
        }
        else
        {
            hudScoreText.GetComponent<Text>().text = ((int)BallSwipeController.distanceTraveled).ToString();
        }
        // In Unity the Android back key also arrives as Escape, so both go through EscapeClickd.
        if (Input.GetKeyDown(KeyCode.Escape))
            EscapeClickd();
        // Distance achievements are checked every frame of a run. The flags in
        // mstrAchievementsUnlocked stop any of them being reported twice.
        if (mePopup == ePopup.PlayingGame)
        {
            CheckForAchievements("RunGame");
        }

	}

    /// <summary>
    /// Removes the timeout handler added in OnEnable. The stored today's best only ever rises: the
    /// larger of the preference and the field is written, then DataManager saves.
    /// </summary>
    void OnDisable()
    {
        
        BallSwipeController.gemsCollected += miGemsToCount;
        miGemsToCount = 0;
        CiclularProgress.mobjActionTimeout -= OnProgressbarDone;
        int i = mobjPreferences.TodaysBest;
        mobjPreferences.TodaysBest = miTodaysBest > i ? miTodaysBest : i;
        SaveSettings();
    }
    /// <summary>
    /// Subscribes OnProgressbarDone to the progress timeout and pulls in the stored today's best if
    /// it is higher. For example, stored 900 and field 0 gives 900.
    /// </summary>
    void OnEnable()
    {
       

        CiclularProgress.mobjActionTimeout += OnProgressbarDone;
        int i = mobjPreferences.TodaysBest;
        miTodaysBest = miTodaysBest > i ? miTodaysBest : i;
    }

    #region FB API

    public void FBLoginBtnListener()
    {

    }
    public void FBLogOutBtnListener()
    {

    }
    #endregion
    #region BTN LISTENERS
    /// <summary>
    /// The play is counted before branching. On first use the game goes to the tutorial scene and
    /// returns early, leaving mbIsPlayRunEnabled set for TutorialNextBtnListener.
    /// </summary>
    public void PlayButtonListener()
    {
        StopShareBtnAnimation();
        mobjSoundMgr.PlayDeadSound();
        IncreateNoOfTimesPlayed();
        PlayPanel.SetActive(false);
        mePopup = ePopup.PlayingGame;
        if(!mobjPreferences.TutorialUsed)
        {
            mbIsPlayRunEnabled = true;
            ShowTutorial();
            return;
        }
        PlayCountDown();
        StartCoroutine(StartCountDown());
    }

    /// <summary>
    /// Starts the countdown clip and blocks pausing. Every caller here pairs it with a coroutine
    /// that waits out the clip and sets mbPauseAllow back to true.
    /// </summary>
    void PlayCountDown()
    {
        mbPauseAllow = false;

        GetComponent<Animation>().Play("CountDown");
    }
    /// <summary>
    /// After the 2.5 s countdown the first-run path lifts blur and game pause, turns gravity on,
    /// marks the run as started and shows the HUD.
    /// </summary>
    IEnumerator StartCountDown()
    {
       
        yield return new WaitForSeconds(2.5f);
        active = true;
        startNewGame = true;
        meGameMode = GameMode.Running;
        CameraTarget.blur.enabled = false;
        BallSwipeController.pauseGame = false;
        CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = true;
        
        mbPauseAllow = true;   
        ShowGameHud(); 
    }
    /// <summary>
    /// startNewGame is set before the async reload so the reloaded scene's Start takes the
    /// countdown path. Settings are saved before the load begins.
    /// </summary>
    public  void RePlayButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();
        StopShareBtnAnimation();
        CameraTarget.blur.enabled = true;
        active = true;
        startNewGame = true;
        EnableSplashPanel();
        SaveSettings();
        
        LoadGameScene();
        BallSwipeController.pauseGame = true;
        meGameMode = GameMode.Running;
        mbIsHighScoreAchicved = false;
        IncreateNoOfTimesPlayed();
    }
    internal void ReplayGame()
    {
        PlayCountDown();
        StartCoroutine(ReplayGameCount());
    }
    /// <summary>
    /// Unlike StartCountDown, this neither shows the HUD nor sets active; Start has already shown
    /// the HUD on this path.
    /// </summary>
    IEnumerator ReplayGameCount()
    {
        yield return new WaitForSeconds(2.5f);
        CameraTarget.blur.enabled = false;
        BallSwipeController.pauseGame = false;
        CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = true;
        mbPauseAllow = true;
    }
    public void ConfirmYesListener()
    {
        mobjSoundMgr.PlayDeadSound();
        ConfirmYesTransit();      
    }
    public  void ConfirmNoListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisableConfirmPanel();
        ShowPreviousEnabledPanel();
    }

    /// <summary>
    /// Only the play panel is restored. For every other mePopup value nothing is shown again.
    /// </summary>
    private void ShowPreviousEnabledPanel()
    {
        switch (mePopup)
        {
           
            case ePopup.PlayingGame:
                break;
            case ePopup.PlayPanel:
                 EnablePlayPanel();
                break;
           
        }
    }
    /// <summary>
    /// Loads the Tutorial scene synchronously after hiding the play panel.
    /// </summary>
    void ShowTutorial()
    {
        CloseHud();
        PlayPanel.SetActive(false);
        Application.LoadLevel("Tutorial");
        mePopup = ePopup.TutorialPanel;
    }
    #endregion
    #region HUD
    /// <summary>
    /// Writes the current totals and turns on score, gems and pause. The distance is written here
    /// as the raw float, while CloseGameHud truncates it to an int.
    /// </summary>
    void ShowGameHud()
    {
        Debug.Log("ShowGameHud");
        CloseHud();
        SetGameHudText(BallSwipeController.distanceTraveled.ToString(), BallSwipeController.coinsCollected.ToString(), BallSwipeController.gemsCollected.ToString());
        GamePlayHud.SetActive(true);      
        GamePlayHud.transform.FindChild("ScoreText").gameObject.SetActive(true);
        GamePlayHud.transform.FindChild("GemsText").gameObject.SetActive(true);
        GamePlayHud.transform.FindChild("Pause").gameObject.SetActive(true);
       
    }
    /// <summary>
    /// Hides score and pause but leaves the coins and gems texts as they are, so overlays still
    /// show the balance.
    /// </summary>
    void CloseGameHud()
    {
        Debug.Log("CloseGameHud");
       SetGameHudText(((int)BallSwipeController.distanceTraveled).ToString(), BallSwipeController.coinsCollected.ToString(), BallSwipeController.gemsCollected.ToString());
        GamePlayHud.transform.FindChild("ScoreText").gameObject.SetActive(false);        
        GamePlayHud.transform.FindChild("Pause").gameObject.SetActive(false);
       
    }
    public void SetHudText(string strScore, string strCoins, string strGems)
    {

    }
    /// <summary>
    /// Each lookup goes by child name under GamePlayHud, so renaming ScoreText, CoinsText or
    /// GemsText in the scene breaks every HUD write.
    /// </summary>
    public void SetGameHudText(string strScore, string strCoins, string strGems)
    {

        GamePlayHud.transform.FindChild("ScoreText").gameObject.GetComponent<Text>().text = strScore;
        GamePlayHud.transform.FindChild("CoinsText").gameObject.GetComponent<Text>().text = strCoins;
        GamePlayHud.transform.FindChild("GemsText").gameObject.GetComponent<Text>().text = strGems;
    }

    /// <summary>
    /// Despite its coin naming, this counts gems. From 40 to 140 with invokeTime 2, it adds 100 to
    /// miGemsToCount, waits 2 s, then adds one gem per frame for 100 frames, taking each off the
    /// pending count. It ends by starting the share button blink.
    /// </summary>
    public IEnumerator GameHudCoinsTextCounter(int fromCoins, int toCoin ,float invokeTime)
    {
        miGemsToCount += toCoin - fromCoins;
        yield return new WaitForSeconds(invokeTime);
        while (fromCoins < toCoin)
        {
            BallSwipeController.gemsCollected++;
            miGemsToCount--;
            fromCoins++;
            yield return new WaitForEndOfFrame();
        }
        StartShareBtnAnimation();
    }
    /// <summary>
    /// Reloads the current scene asynchronously and keeps the handle for IsSceneLoaded.
    /// </summary>
    void LoadGameScene()
    {
        mobjAsync = Application.LoadLevelAsync(Application.loadedLevel);
    }
    /// <summary>
    /// Checks the load once. A finished load drops the handle; otherwise the splash panel is shown
    /// or given its loading text.
    /// </summary>
    void IsSceneLoaded()
    {
        if (mobjAsync.isDone)
        {
            mobjAsync = null;
        }
        else if (Splash_panel.activeInHierarchy)
        {
            SplashPanel_LoadingInfo_txt.GetComponent<Text>().text = "Loading...";
        }
        else
        {
            EnableSplashPanel();
        }
    }
    void EnableSplashPanel()
    {
        Splash_panel.SetActive(true);
    }

    void DisableSplashPanel()
    {
        Splash_panel.SetActive(false);
    }
    /// <summary>
    /// Saves, shows the splash and reloads with startNewGame false, so the reloaded scene opens on
    /// the play panel.
    /// </summary>
    public void HomeButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();
        SaveSettings();
        EnableSplashPanel();

        LoadGameScene();
        startNewGame = false;
        CloseHud();

        IsSceneLoaded();
        CameraTarget.blur.enabled = true;
        mbIsHighScoreAchicved = false;
    }
	public void WorldButtonListener ()
	{
        mobjSoundMgr.PlayDeadSound();
    }
	public void UseGemsListener()
	{
        mobjSoundMgr.PlayDeadSound();
    }
    /// <summary>
    /// Declining the continue goes straight to the end screen.
    /// </summary>
    public void CloseUseGemListener()
    {
        mobjSoundMgr.PlayDeadSound();
        ETPanel.SetActive(false);
        EnableEndgameScreen();
        mePopup = ePopup.EndPanel;

    }
    /// <summary>
    /// The language code goes both to preferences and to the static LanguagePrefs field. Switching
    /// the heading off and on makes Unity send it OnDisable and OnEnable, so anything it refreshes
    /// there sees the new language.
    /// </summary>
    public void LanguageBtnListener(int _iLanguageCOde)
    {
        mobjSoundMgr.PlayDeadSound();
        mobjPreferences.Language = _iLanguageCOde.ToString();
        LanguagePrefs.gs_iLanguageType = _iLanguageCOde;
        LanguageHeading_txt.SetActive(false);
        LanguageHeading_txt.SetActive(true);
        
    }
    /// <summary>
    /// Charges the current continue price. On success the ET panel closes and the run resumes
    /// through the countdown; on failure mbIsEtEnable is set and the end screen opens.
    /// </summary>
    public void ContinuePlayButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();

        mbSaveMeUsed = true;
        if (ChargeUserGems(miSaveMeCount))
        {
            ShowGameHud();
            saveMeCalled = true;
            ETPanel.SetActive(false);
            PlayCountDown();
            mbSaveMeUsed = true;
            StartCoroutine(ContineGameFromSaveMe());
        }
        else
        {
           
            mbIsEtEnable = true;
            ETPanel.SetActive(false);
            EnableEndgameScreen();
        }
        
    }
    /// <summary>
    /// After 2.5 s the ball is placed at x 0 and height 0.6 on its current z, made non-kinematic
    /// with gravity, and the run resumes. active and mePopup mark it as playing again.
    /// </summary>
    IEnumerator ContineGameFromSaveMe()
    {

        yield return new WaitForSeconds(2.5f);
        BallSwipeController.pauseGame = false;
        CameraTarget.mainBall.SetActive(true);
        CameraTarget.mainBall.transform.position = new Vector3(0, 0.6f, CameraTarget.mainBall.transform.position.z);
        CameraTarget.mainBall.GetComponent<Rigidbody>().isKinematic = false;
        CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = true;
        CameraTarget.blur.enabled = false;   
        active = true;
        mePopup = ePopup.PlayingGame;
        mbPauseAllow=true;

    }
    /// <summary>
    /// Shows the HUD and starts the video helper with true; the ET panel is left open here.
    /// </summary>
    public void ContinueForFreeListener()
    {
        mobjSoundMgr.PlayDeadSound();
       ShowGameHud();
        saveMeCalled = true;           
       GetComponent<VideoHelper>().PlayVideo(true);
    }
    /// <summary>
    /// The same resume as a paid continue, but it closes both the ET and end panels and charges
    /// nothing.
    /// </summary>
    public void ContineGame()
    {
        ETPanel.SetActive(false);
        EndPanel.SetActive(false);
        ShowGameHud();
        PlayCountDown();
        StartCoroutine(ContineGameFromSaveMe());
        mePopup = ePopup.PlayingGame;
    }
    public void SettingButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();
        PlayPanel.SetActive(false);
        EnableSettingPanel();
        SetupSettingBtnText();      
    }
    /// <summary>
    /// An open end screen is remembered in mbIsEndGamePanelActivated so ShopBackBtnListener returns
    /// to it.
    /// </summary>
    public void ShopButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();

        PlayPanel.SetActive(false);
        if(EndPanel.activeInHierarchy)
        {
            mbIsEndGamePanelActivated = true;
            DisablEndgameScreen();
        }
        
        
        EnableShopPanel();
        StorePanel.SetActive(true);

    }
    /// <summary>
    /// Unlike Play, this path leaves mbIsPlayRunEnabled alone, so when it is false, leaving the
    /// tutorial shows the play panel.
    /// </summary>
    public void TutorialButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();
        Application.LoadLevel("Tutorial");
        mbIsTutoOn = true;
        mePopup = ePopup.TutorialPanel;
    }

    public void LanguageListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisablePlayPanel();
        EnableLanguagePanel();

    }
    public void LanguageBackListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisableLanguagePanel();
        EnablePlayPanel();

    }
    /// <summary>
    /// From page 1 on, Next hides the tutorial and hands over to PlayButtonListener when Play
    /// opened it, otherwise to the play panel. TutorialUsed is set on every press.
    /// </summary>
    public void TutorialNextBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        if (miTutoPage >= 1)
        {
            Tutorial_panel.SetActive(false);
            if (mbIsPlayRunEnabled)
            {
                PlayButtonListener();
                mbIsPlayRunEnabled = false;
            }
            else
            {
                EnablePlayPanel();
            }
        }
        TutoPre_btn.SetActive(true);
        Tutorial_panel.GetComponent<Animation>().Play("TutoNext");
        mobjPreferences.TutorialUsed = true;
        miTutoPage++;
    }
    /// <summary>
    /// Steps back one page and re-enables Next. Previous then hides itself, so only one step back
    /// is offered at a time.
    /// </summary>
    public void TutorialPreBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        miTutoPage--;
        TutoNext_btn.SetActive(true);
        TutoPre_btn.SetActive(false);
        Tutorial_panel.GetComponent<Animation>().Play("TutoPre");
    
    }
    /// <summary>
    /// The labels match those SetupSettingBtnText picks for the resulting state; turning sound off
    /// shows the sound-off text.
    /// </summary>
    public void SoundBtnListener(GameObject _objGo)
    {
        mobjSoundMgr.PlayDeadSound();
        if (mobjPreferences.Sound)
        {
            _objGo.GetComponent<Text>().text = StringConstats.gstr_pSoundOff;
            mobjPreferences.Sound = false;
            mobjSoundMgr.mbIsSoundOn = false;
        }
        else
        {
            _objGo.GetComponent<Text>().text = StringConstats.gstr_pSoundOn;
            mobjPreferences.Sound = true;
            mobjSoundMgr.mbIsSoundOn = true;
        }
    }

    /// <summary>
    /// The labels read the other way round from sound: with vibration turned off the button shows
    /// the vibration-on text, the same as SetupSettingBtnText.
    /// </summary>
    public void VibrationBtnListener(GameObject _objGo)
    {
        mobjSoundMgr.PlayDeadSound();
        if (mobjPreferences.Vibrate)
        {
            _objGo.GetComponent<Text>().text = StringConstats.gstr_pVibrationOn;
            mobjPreferences.Vibrate = false;
            mobjSoundMgr.mbIsVibrationOn = false;
        }
        else
        {
            _objGo.GetComponent<Text>().text = StringConstats.gstr_pVibrationOff;
            mobjPreferences.Vibrate = true;
            mobjSoundMgr.mbIsVibrationOn = true;
        }

    }
    public void DropaMailListener()
    {
        mobjSoundMgr.PlayDeadSound();
    }
    public void RestorePurchaseListener()
    {
        mobjSoundMgr.PlayDeadSound();
    }
    public void MsgPanelBackListerner()
    {
        mobjSoundMgr.PlayDeadSound();
        mbIsMsgBoxOn = false;
        DisableMsgPanel();
    }
    /// <summary>
    /// Passes the literal string "null" as the share kind, where BuyWorld and BuyBall pass "world"
    /// and "ball".
    /// </summary>
    public void ListenerShareBtn()
    {
        mobjSoundMgr.PlayDeadSound();        
        mobjCameraMain.GetComponent<GameCenter>().ShareAboutGame("null");
    }
    public void ShareScoreListener()
    {
        mobjSoundMgr.PlayDeadSound();
    }
    /// <summary>
    /// Returns to the play panel only when settings were not opened over the end screen.
    /// </summary>
    public void SettingBackBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisableSettingPanel();
        if (!mbIsEndGamePanelActivated)
        {
            EnablePlayPanel();
        }
    }
    
    /// <summary>
    /// Swaps the ball offer widget (3) for its taken state (7), then opens the store on the ball
    /// the player can afford.
    /// </summary>
    public void UnlockableBalls()
    {
        Offers_widgets[3].SetActive(false);
        Offers_widgets[7].SetActive(true);
           StoreBtnListener_endGame();
    }
    /// <summary>
    /// Back from the store returns to the end screen or the play panel according to
    /// mbIsEndGamePanelActivated, which EnableEndgameScreen clears.
    /// </summary>
    public void ShopBackBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisableShopPanel();
        if (mbIsEndGamePanelActivated)
        {
            EnableEndgameScreen();
        }
        else if (!mbIsEndGamePanelActivated)
        {
            CloseHud();
            EnablePlayPanel();
        }
    }
    /// <summary>
    /// A failed gem charge (mbIsEtEnable) comes first and reopens the continue panel. Otherwise it
    /// returns to the end screen, clearing that flag, or to the play panel.
    /// </summary>
    public void IAPBackBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        DisableIAPPanel();
        if (mbIsEtEnable)
        {
            ETPanel.SetActive(true);
            mePopup = ePopup.DefaultPanel;
            mbIsEtEnable = false;
        }
        else
        {
            if (mbIsEndGamePanelActivated)
            {
                EnableEndgameScreen();
                mbIsEndGamePanelActivated = false;
            }
            else
            {
                EnablePlayPanel();
            }
        }

       
    }
	public void ShopGemsBtnClicked()
	{
	
		GemsTab_btn.SetActive(true);
		WorldTab_btn.SetActive (false);

	}
	public void ShopWorldBtnClicked()
	{
	
		GemsTab_btn.SetActive(false);
		WorldTab_btn.SetActive(true);
        SetWorldAsSelected();
       
	}
    private void SetWorldAsSelected()
    {
        mobjPrice.GetComponent<Text>().text = StringConstats.gstr_pSelected;
       WorldEditor.mobjActionWorldChanged();
    }
    private void SetBallAsSelected()
    {
        mobjPrice.GetComponent<Text>().text = StringConstats.gstr_pSelected;
        if (mobjBallAvailable != null)
        {
            WorldEditor.mobjActionChangeBall();
        }

    }
    private void SetWorldAsLocked(GameObject _objGo)
    {
       
    }
    private void SetWorldAsUnlocked(GameObject _objGo)
    {

       
    }

    private void SetBallAsLocked(GameObject _objGo)
    {
      
    }
    private void SetBallAsUnlocked(GameObject _objGo)
    {
    }
    /// <summary>
    /// A '0' at the world's index starts a purchase; any other character just selects the world.
    /// </summary>
    public void WorldBuyBtnListener(int iWorld)
    {
        mobjSoundMgr.PlayDeadSound();
        if (mstrWorldUnlockStatus[iWorld] == '0')
        {
            BuyWorld(iWorld);
        }
        else
        {
            EnableUserWorld(iWorld);
        }
    }
    /// <summary>
    /// Uses the index ScaleObject currently holds, with the same buy-or-select rule as worlds.
    /// </summary>
    public void WorldBallBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        int iSelectedBall = ScaleObject.miIndex;
        if (mstrBallUnlockStatus[iSelectedBall] == '0')
        {
            BuyBall(iSelectedBall);
        }
        else
        {
            EnableUserBall(iSelectedBall);
        }
    }
    /// <summary>
    /// ScaleObject.mbIsBallSelected decides whether miIndex names a ball or a world. Either way a
    /// locked entry is bought and an unlocked one is selected.
    /// </summary>
    public void ShopBuyBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        if (ScaleObject.mbIsBallSelected)
        {
            int iSelectedBall = ScaleObject.miIndex;
            
            if (mstrBallUnlockStatus[iSelectedBall] == '0')
            {
                BuyBall(iSelectedBall);
            }
            else
            {
                EnableUserBall(iSelectedBall);
            }

        }
        else
        {
            int iSelectedWorld = ScaleObject.miIndex;
            
            if (mstrWorldUnlockStatus[iSelectedWorld] == '0')
            {
                BuyWorld(iSelectedWorld);
            }
            else
            {
                EnableUserWorld(iSelectedWorld);
            }
        }
    }
    /// <summary>
    /// Pausing freezes the run through pauseGame, gravity off and a kinematic ball rather than
    /// Time.timeScale, so ResumeGame's scaled WaitForSeconds still runs. While mbPauseAllow is
    /// false both toggles are ignored, yet mePopup still becomes PlayingGame.
    /// </summary>
    public void PauseBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        if (mbPauseAllow)
        {
            switch (meGameMode)
            {
                case GameMode.Running:
                    meGameMode = GameMode.Paused;
                    CameraTarget.blur.enabled = true;
                    BallSwipeController.pauseGame = true;
                    CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = false;
                    CameraTarget.mainBall.GetComponent<Rigidbody>().isKinematic = true;
                    PausePanel.SetActive(true);
                    gamePaused = true;
                    break;
                case GameMode.Paused:
                    meGameMode = GameMode.Running;
                    gamePaused = false;
                    PausePanel.SetActive(false);
                    ClosePauseMenu();
                    PlayCountDown();
                    StartCoroutine(ResumeGame());

                    break;
                default:
                    break;
            }
        }
        mePopup = ePopup.PlayingGame;
    }
    /// <summary>
    /// Waits 2.3 s, slightly less than the 2.5 s of the other countdown coroutines, then restores
    /// physics and allows pausing again.
    /// </summary>
    IEnumerator ResumeGame()
    {
        yield return new WaitForSeconds(2.3f);

        CameraTarget.blur.enabled = false;
        BallSwipeController.pauseGame = false;
        CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity = true;
        CameraTarget.mainBall.GetComponent<Rigidbody>().isKinematic = false;
        
        mbPauseAllow = true;
    }
  
    /// <summary>
    /// Hides the end screen, opens the store, and 0.25 s later selects the ball
    /// IsBallAvaialbleToUnlock returns.
    /// </summary>
    public void StoreBtnListener_endGame()
    {
        mobjSoundMgr.PlayDeadSound();
        mbIsEndGamePanelActivated = true;
        DisablEndgameScreen();
        EnableShopPanel();
        Invoke("SelectBallInStore", 0.25f);
    }
    /// <summary>
    /// Index 0 is passed when no locked ball is affordable.
    /// </summary>
    void SelectBallInStore()
    {
       StorePanel.GetComponent<StoreClickHandler>().SelectThisBall(IsBallAvaialbleToUnlock());
    }
    public void HomeButtonListner()
    {
        mobjSoundMgr.PlayDeadSound();
        DisablEndgameScreen();
        EnablePlayPanel();
    }

    #region GAME CENTER
    public void LeaderBoardBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
      mobjCameraMain.GetComponent<GameCenter>().ShowLeaderboard();
      
    }
    public void AchievementBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
      mobjCameraMain.GetComponent<GameCenter>().ShowAchievement();
    }
    #endregion

    #region RATE US BUTTON LISTENER
    /// <summary>
    /// Opens the store link, logs the rate event and swaps widget 2 for its taken state 6.
    /// mbRateUsUsed makes the next play restart the play count.
    /// </summary>
    public void RateUsBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        Debug.Log(Persistent<Strings>.Instance.StoreLink);
        Application.OpenURL(Persistent<Strings>.Instance.StoreLink);
        Persistent<Analytics>.Instance.RateUs();
        mbRateUsUsed = true;        
        Offers_widgets[2].SetActive(false);
        Offers_widgets[6].SetActive(true);
    }
    #endregion
    #endregion

     #region BTNs_ENDGAME_SCREEN
    /// <summary>
    /// The video offer swaps widget 0 for 4; no gems are added in this method.
    /// </summary>
    public void WatchVideoListener()
    {
        mobjSoundMgr.PlayDeadSound();
        GetComponent<VideoHelper>().PlayVideo(false);

        Offers_widgets[0].SetActive(false);
        Offers_widgets[4].SetActive(true);
        mbIsOfferUsed = true;
    }
    public void ExtraTimeCloseButtonListener()
    {
        mobjSoundMgr.PlayDeadSound();
        ParticleStop();
        EndPanel.SetActive(true);
    }
    void ParticleStop()
    {
        mobjParticle.SetActive(false);
        mobjParticle.GetComponent<ParticleSystem>().Stop();
    }
     /// <summary>
     /// Gives 100 gems: 40 becomes 140 as GameHudCoinsTextCounter counts up after 2 s. Stamping
     /// lastFreeGiftInterval with the current real time restarts the wait that ShowRandomOffers and
     /// GiftCountDownTimer measure.
     /// </summary>
     public void GiftBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        int iCurrentGems = BallSwipeController.gemsCollected;
        int iFinalGems = iCurrentGems + 100;
       Offers_widgets[1].SetActive(false);
       Offers_widgets[5].SetActive(true);
        ShowRewardInteraction(100);
        Persistent<DataManager>.Instance.lastFreeGiftInterval = Time.realtimeSinceStartup;
        StartCoroutine(GiftCountDownTimer());
        mbIsOfferUsed = true;
        StartCoroutine(GameHudCoinsTextCounter(iCurrentGems, iFinalGems, 2f));
    }
    public void ShowRewardSplash()
    {
        mobjRewardFlash.SetActive(true);
    }
    void SetOffersOn()
    {
       
        
    }
    /// <summary>
    /// Returns to the end screen only when the store was opened from it; otherwise it just turns
    /// the blur on.
    /// </summary>
    public void StoreBackBtn_EndGamePanel()
    {
        CameraTarget.blur.enabled = true;
        if (mbIsEndGamePanelActivated)
        {
            EnableEndgameScreen();
            StorePanel.SetActive(false);
        }
       
    }
    #endregion

    #region GAME_METHODS

    public void CloseHud()
    {
        
        
    }

    /// <summary>
    /// Reached from declined or unaffordable continues, the progress timeout and returns from the
    /// store or IAP screens. Each call requests an interstitial from AdCenter and makes the first
    /// button under the end panel interactive again.
    /// </summary>
    public  void EnableEndgameScreen()
    {
       
        ParticleStop();
        
        Persistent<AdCenter>.Instance.ShowInterstitialAd();
        saveMeCalled = false;
        EndPanel.SetActive(true);
        EndPanel.GetComponentInChildren<Button>().interactable = true;
        EndPanel.GetComponent<Animation>().PlayQueued("EndPanelForword");
        GetComponent<Animation>().PlayQueued("EndPanelActivate");
        CameraTarget.blur.enabled = true;
       
        // The run's result is judged and reported once, not again on a return from the shop.
        if (!mbIsEndGamePanelActivated)
            ShowHighScore();
        CloseGameHud();
        CloseHud();
     
          // Offers are drawn only on a fresh end screen, so a return from the store keeps those
          // already shown.
          if (!mbIsEndGamePanelActivated)
          {
              ShowRandomOffers();
              SetOffersOn();
          }
        CameraTarget.blur.enabled = true;
      
        mePopup = ePopup.EndPanel;

        // The achievement flags make repeated calls harmless, because each achievement is reported
        // once.
        UpdateFinalAchivements();
        // Coming back from another screen clears the flag and, if an offer was taken, disables the
        // button made interactive above.
        if (mbIsEndGamePanelActivated)
        {
            mbIsEndGamePanelActivated = false;
            if (mbIsOfferUsed)
            {
                StopRwardAnimation();
            }
            
        }
       
    }

    /// <summary>
    /// Raises miTodaysBest and reports whether it did. With best 300, distance 320 sets 320 and
    /// returns true; 320 again returns false.
    /// </summary>
    private bool IsTodaysScoreIsBeaten(int _iDistanceTravelled)
    {
        bool isTodayBest = false;
        if (miTodaysBest < _iDistanceTravelled)
        {
            miTodaysBest = _iDistanceTravelled;
            isTodayBest = true;

        }
        return isTodayBest;
    }
    /// <summary>
    /// Moves the marker along its local z to the distance, but only past 100.
    /// </summary>
    private void ShowTodayBestScore(int _iDistanceTravelled)
    {
        if (_iDistanceTravelled > 100)
        {
            Vector3 vec = TodayBestScore_img.GetComponent<Transform>().localPosition;
            vec.z = _iDistanceTravelled;
            TodayBestScore_img.GetComponent<Transform>().localPosition = vec;
        }
    }
    void SetTodaysBest(float _fTodaysBest)
    {
        miTodaysBest = (int)_fTodaysBest;
    }
    void DisablEndgameScreen()
    {

        CameraTarget.blur.enabled = false;

      
        EndPanel.SetActive(false);
    }
	/// <summary>
	/// The play panel is hidden by an animation clip on this object, not by SetActive.
	/// </summary>
	void DisablePlayPanel()
	{
		CameraTarget.blur.enabled = false;
        gameObject.transform.GetComponent<Animation>().Play("PlayPanelFadeOff");
        
	}

	/// <summary>
	/// PlayQueued waits for clips already playing on this object, so the fade-in follows any
	/// fade-off or disable clip still running.
	/// </summary>
	void EnablePlayPanel()
	{
        CameraTarget.blur.enabled = true;
        
       gameObject.transform.GetComponent<Animation>().PlayQueued("PlayPanelFadeIn");
		CloseHud ();
       
        mePopup = ePopup.PlayPanel;
	}
    //setting panel
    void EnableSettingPanel()
    {
        CameraTarget.blur.enabled = true;      
       CloseHud();
       
       
       SettingPanel.SetActive(true);
        
       SettingPanel.GetComponent<Animation>().Play("SettingPanelForword");
        mePopup = ePopup.SettingPanel;
    }
    void DisableSettingPanel()
    {
        CameraTarget.blur.enabled = false;
        SettingPanel.GetComponent<Animation>().Play("SettingPanelReverse");
        GetComponent<Animation>().Play("SettingPanelDisable");
        
    }

    /// <summary>
    /// The store always opens on the gems tab.
    /// </summary>
    void EnableShopPanel()
    {
        CameraTarget.blur.enabled = true;

        StorePanel.SetActive(true);
        StorePanel.GetComponent<Animation>().Play("StoreForword 1");
		GemsTab_btn.SetActive(true);
		WorldTab_btn.SetActive (false);
        mePopup = ePopup.ShopPanel;

    }
    /// <summary>
    /// Shows the not-enough message in place of an IAP screen.
    /// </summary>
    void EnableIAPPanel()
    {
        ShowMsgPanel("SHOP", "Not Enough coins");
   }
    /// <summary>
    /// Marks the end screen as the place to come back to before hiding it.
    /// </summary>
    public void IapBtnListener()
    {
        mobjSoundMgr.PlayDeadSound();
        EndPanel.SetActive(false);
        mbIsEndGamePanelActivated = true;
        EnableIAPPanel();
    }
    void DisableIAPPanel()
    {
       
    }
    void DisableShopPanel()
    {
        
        if (mbIsEndGamePanelActivated)
        {
            StorePanel.SetActive(false);

        }
        else
        {
            StorePanel.SetActive(false);
        }
        CloseHud();
    }
    /// <summary>
    /// Setting Time.timeScale to 0 also stops WaitForSeconds timers until HidePauseMenu sets it
    /// back to 1.
    /// </summary>
    void ShowPauseMenu()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
        meGameMode = GameMode.Paused;

    }
    void HidePauseMenu()
    {

        PausePanel.SetActive(false);
        Time.timeScale = 1;
        BallSwipeController.pauseGame = false;
        meGameMode = GameMode.Running;

    
    }
    /// <summary>
    /// Only hides the panel; PauseBtnListener's countdown coroutine restores physics.
    /// </summary>
    void ClosePauseMenu()
    {

        PausePanel.SetActive(false);


    }
    /// <summary>
    /// Called only for fresh end screens, because IsHighScoreAchieved updates the bests and reports
    /// scores as side effects. Without a record the label shows "Best " plus the gems-board best,
    /// for example "Best 1200".
    /// </summary>
    void ShowHighScore()
    {
      float  fDistanceTravelled = miLifetimeHighScore_withGem;

        if (IsHighScoreAchieved())
        {

           
            fDistanceTravelled = (int)BallSwipeController.distanceTraveled;
            miLifetimeHighScore_withGem = (int)fDistanceTravelled;
            miHighScore = (int)fDistanceTravelled;
            NewHighScore_txt.SetActive(true);
            NewHighScore_txt.GetComponent<Text>().text=StringConstats.gstr_pHighScore;
            Invoke("StartShareBtnAnimation", 2);
            BestScoreEffect.SetActive(true);
            ShowParticleEffect();
        }
        else
        {
          
            fDistanceTravelled =  miLifetimeHighScore_withGem;
            NewHighScore_txt.GetComponent<Text>().text = "Best " + fDistanceTravelled;
        }
        // The run's own distance is always shown, truncated to a whole number.
        HighScore_txt.GetComponent<Text>().text = ((int)BallSwipeController.distanceTraveled).ToString();
        NewHighScore_txt.SetActive(true);
    }

    bool IsHighScoreAchieved()
    {
        bool isAchieved = false;
        // This comparison also overwrites the lifetime best, so by the time the two board checks
        // below run, the lifetime value already equals this run's distance. The board checks
        // compare against their own fields, so they are not affected. The whole distance is
        // compared, as it is stored.
        if ((int)BallSwipeController.distanceTraveled > miLifetimeHighScore)
        {

            isAchieved = true;
            mbIsHighScoreAchicved = true;


            miLifetimeHighScore = (int)BallSwipeController.distanceTraveled;
           
        }
        // Leaderboard scores are split by the continue counter, which rises by 10 each time the
        // continue panel opens: 20 or more means a continue was taken, and the run is reported to
        // the gems board; anything lower goes to the no-gems board.
        if(BallSwipeController.distanceTraveled > miLifetimeHighScore_withGem && miSaveMeCount >= 20)
        {
			miLifetimeHighScore_withGem = (int)BallSwipeController.distanceTraveled;

           mobjCameraMain.GetComponent<GameCenter>().ReportScoreToLeaderboardsWithGems(miLifetimeHighScore_withGem);
        }
        if(BallSwipeController.distanceTraveled > miLifetimeHighScore_NoGemsUsed && miSaveMeCount < 20)
        {
            miLifetimeHighScore_NoGemsUsed = (int)BallSwipeController.distanceTraveled;
            mobjCameraMain.GetComponent<GameCenter>().ReportScoreToLeaderboardsWithoutGems(miLifetimeHighScore_NoGemsUsed);
        }
        // Each call logs the run to analytics, whether or not a record was set.
        Persistent<Analytics>.Instance.GameResult((int)BallSwipeController.distanceTraveled, miLifetimeHighScore, isAchieved, startNewGame);
        return isAchieved;
    }
    /// <summary>
    /// Besides the labels, this syncs the SoundMgr flags from preferences.
    /// </summary>
    void SetupSettingBtnText()
    {
        if (mobjPreferences.Vibrate)
        {
            mobjSoundMgr.mbIsVibrationOn = true;
            Vibration_btn.GetComponent<Text>().text = StringConstats.gstr_pVibrationOff;
        }
        else
        {
            mobjSoundMgr.mbIsVibrationOn = false;
            Vibration_btn.GetComponent<Text>().text = StringConstats.gstr_pVibrationOn;
        }
        if (mobjPreferences.Sound)
        {
            mobjSoundMgr.mbIsSoundOn = true;
            Sound_btn.GetComponent<Text>().text = StringConstats.gstr_pSoundOn;
        }
        else
        {
            mobjSoundMgr.mbIsSoundOn = false;
            Sound_btn.GetComponent<Text>().text = StringConstats.gstr_pSoundOff;
        }

    }
 
    void SaveSettings()
    {
        Persistent<DataManager>.Instance.SaveData();
    }
    

    /// <summary>
    /// Index 1 is never charged and asks GameCenter to share instead. Other worlds cost
    /// miWorldCost[index] gems, for example 500 for world 2, and on success the world is unlocked
    /// and selected. The returned flag is false on every path.
    /// </summary>
    bool BuyWorld(int _iWorld)
    {
        bool IsWorld1Bought = false;
        if (_iWorld == 1)
        {
           mobjCameraMain.GetComponent<GameCenter>().ShareAboutGame("world");
            
        }
        else if (ChargeUserGems(miWorldCost[_iWorld]))
        {
            EnableUserWorld(_iWorld);
		
            CheckForAchievements("WorldFirst");
        }
        else
        {
            ShowMsgPanel("SHOP", "Not Enough coins");
            
        }
        return IsWorld1Bought;
    }
	  /// <summary>
	  /// Same flow as BuyWorld but with miBallCost and no achievement check; the result is likewise
	  /// false on every path.
	  /// </summary>
	  bool BuyBall(int _iBall)
    {
        bool IsBall1Bought = false;
        if (_iBall == 1)
        {
             mobjCameraMain.GetComponent<GameCenter>().ShareAboutGame("ball");
        }
        else if (ChargeUserGems(miBallCost[_iBall]))
        {
            EnableUserBall(_iBall);
        }
        else
        {
            ShowMsgPanel("SHOP", "Not Enough coins");
        }

        return IsBall1Bought;
    }

    /// <summary>
    /// Copies the status string, sets the world's character to '1' and stores it back, so the index
    /// must lie inside the string. It then records the selection and refreshes the world tab's
    /// ScaleObject.
    /// </summary>
    void EnableUserWorld(int _iWorld)
    {
        CameraTarget.blur.enabled = true;
        System.Text.StringBuilder builder = new System.Text.StringBuilder(mstrWorldUnlockStatus);
        builder[_iWorld] = '1';
        mstrWorldUnlockStatus = builder.ToString();
        miWorldSelected = _iWorld;
		changeWorld = _iWorld;
        SetWorldAsSelected();
        WorldTab_btn.transform.FindChild("ImgScalar").GetComponent<ScaleObject>().ShowSelectedUi();
    }
    /// <summary>
    /// The ball version of EnableUserWorld, refreshing the gems tab's ScaleObject instead.
    /// </summary>
    void EnableUserBall(int _iBall)
    {
        CameraTarget.blur.enabled = true;
        System.Text.StringBuilder builder = new System.Text.StringBuilder(mstrBallUnlockStatus);
        builder[_iBall] = '1';
        mstrBallUnlockStatus = builder.ToString();
        miBallSelected = _iBall;   
        SetBallAsSelected();
        GemsTab_btn.transform.FindChild("ImgScalar").GetComponent<ScaleObject>().ShowSelectedUi();
    }
    public void EnableFacebookBall()
    {
        EnableUserBall(1);
    }
    public void EnableFacebookWorld()
    {
        EnableUserWorld(1);
    }
    /// <summary>
    /// Marks the share as done so UpdateFinalAchivements can report flag 7.
    /// </summary>
    public void FacebookShareAchievement()
    {
        IsSocialShareDone = true;
        UpdateFinalAchivements();
    }

    /// <summary>
    /// Subtracts only when the balance stays at or above 0; 30 coins and a charge of 20 leaves 10.
    /// A shortfall shows the IAP message instead, and the HUD is refreshed either way.
    /// </summary>
    bool ChargeUserCoins(int _iCoinsToCharge)
    {
        bool doesHaveCash = false;
        int iTempCoins = BallSwipeController.coinsCollected - _iCoinsToCharge;
        if (iTempCoins >= 0)
        {
            BallSwipeController.coinsCollected = iTempCoins;
            doesHaveCash = true;
        }
        else
        {
            mbIsShopOn = true;
            ShowMsgPanel("IAP", StringConstats.gstr_pCoinsNotEnough);

            doesHaveCash = false;
        }
        SetGameHudText(((int)BallSwipeController.distanceTraveled).ToString(), BallSwipeController.coinsCollected.ToString(), BallSwipeController.gemsCollected.ToString());
        return doesHaveCash;
    }
    /// <summary>
    /// The same test as ChargeUserGems without charging: 10 gems cover a cost of 10 but not 20.
    /// </summary>
    bool doesHaveEnoughGems(int _iGemsToCharge)
    {

        int iTempGems = BallSwipeController.gemsCollected - _iGemsToCharge;
        if (iTempGems >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// On a shortfall nothing is charged and mbIsEtEnable is set, which IAPBackBtnListener reads to
    /// reopen the continue panel.
    /// </summary>
    bool ChargeUserGems(int _iGemsToCharge)
    {
        bool doesHaveCash = false;
        int iTempGems = BallSwipeController.gemsCollected - _iGemsToCharge;
        if (iTempGems >= 0)
        {
            BallSwipeController.gemsCollected = iTempGems;
            doesHaveCash = true;
            SetGameHudText(BallSwipeController.distanceTraveled.ToString(), BallSwipeController.coinsCollected.ToString(), BallSwipeController.gemsCollected.ToString());
        }
        else
        {
            doesHaveCash = false;
            mbIsEtEnable = true;

        }
        return doesHaveCash;
    }


    /// <summary>
    /// EnableConfirmPanel then sets meConfirmType to QuitApp, whatever was passed in.
    /// </summary>
    void ShowConfirmPanel(string strHeader, string _strMsg, eConfirmType _confimType)
    {
        meConfirmType = _confimType;
        ConfirmPanel_text.GetComponent<Text>().text = strHeader;
        Confirm_msgText.GetComponent<Text>().text = _strMsg;
        EnableConfirmPanel();
    }

    /// <summary>
    /// Only the message text is written; strHeader is not displayed.
    /// </summary>
    public void ShowMsgPanel(string strHeader, string _strMsg)
    {
        MsgBox_msg_txt.GetComponent<Text>().text = _strMsg;
        EnableMsgBox();
        mbIsMsgBoxOn = true;
    }
    /// <summary>
    /// Priority runs: the rate prompt, then a gift whose wait has passed, then a random pick of
    /// gift, ball or video when a locked ball is affordable, otherwise the video offer. All widgets
    /// are hidden first so only one offer shows.
    /// </summary>
    void ShowRandomOffers()
    {

        float realTimeSinceGameBegain = Time.realtimeSinceStartup;

        foreach (GameObject obj in Offers_widgets)
        {
            obj.SetActive(false);
        }

        if (IsRateUsAvailable())
        {

            mbRateUsUsed = true;
            miNoOfTimesRateUsShowed++;
            Offers_widgets[2].SetActive(true);

        }
        else if (realTimeSinceGameBegain > Persistent<DataManager>.Instance.lastFreeGiftInterval + Persistent<DataManager>.Instance.freeGiftInterval)
        {
            Offers_widgets[1].SetActive(true);
            Persistent<DataManager>.Instance.isFirstGift = false;
        }
        else
        {
            int _iUnlockableBallInd = IsBallAvaialbleToUnlock();
            if (_iUnlockableBallInd != 0)
            {

                // The integer Range excludes its upper bound, so the pick is 0, 1 or 2.
                int iRandomOffer = UnityEngine.Random.Range(0, 3);
                if (iRandomOffer == 0)
                {
                    // In the random gift case the first gift appears at once, and later ones show
                    // the countdown widget (5) instead.
                    if (Persistent<DataManager>.Instance.isFirstGift)
                    {
                        Persistent<DataManager>.Instance.isFirstGift = false;
                        Offers_widgets[1].SetActive(true);
                    }
                    else
                    {
                        Offers_widgets[5].SetActive(true);
                        StartCoroutine(GiftCountDownTimer());
                    }

                }
                else if (iRandomOffer == 1)
                {
                    Offers_widgets[3].SetActive(true);
                    OffersUnlockableBallImg.GetComponent<Image>().sprite = BallsSprites[_iUnlockableBallInd];
                }
                else
                {
                    Offers_widgets[0].SetActive(true);
                }

            }
            else
            {
                Offers_widgets[0].SetActive(true);

            }

        }
    }
    /// <summary>
    /// Counts down the real time left until the next gift; 125.4 s left shows 2:05. It stops
    /// quietly if the end panel closes, and when a second or less remains it swaps the countdown
    /// widget for the gift button.
    /// </summary>
    IEnumerator GiftCountDownTimer()
    {
        yield return new WaitForSeconds(1);
        float timer = Persistent<DataManager>.Instance.lastFreeGiftInterval + Persistent<DataManager>.Instance.freeGiftInterval - Time.realtimeSinceStartup;

        while (timer > 1)
        {
            timer = Persistent<DataManager>.Instance.lastFreeGiftInterval + Persistent<DataManager>.Instance.freeGiftInterval - Time.realtimeSinceStartup;
            int minutes = Mathf.FloorToInt(timer / 60);
            int seconds = Mathf.FloorToInt(timer - minutes * 60);
            string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
            Timer_txt.GetComponent<Text>().text = niceTime;
            if (!EndPanel.activeSelf)
            {
                yield break;
            }
            yield return new WaitForSeconds(1);
        }
        Offers_widgets[5].SetActive(false);
        Offers_widgets[1].SetActive(true);

    }

    /// <summary>
    /// Offered at most three times (counts 0 to 2), not again before IncreateNoOfTimesPlayed clears
    /// the used flag, and only after a run over 1000 or on exactly the tenth play.
    /// </summary>
    bool IsRateUsAvailable()
    {
        return !mbRateUsUsed && (miNoOfTimesRateUsShowed <= 2) && (DoAchievedRateUsScore() || miNoOfTimesPlayed == 10);
    }
    bool DoAchievedRateUsScore()
    {
        return BallSwipeController.distanceTraveled > 1000;
    }

    /// <summary>
    /// After a rate prompt the counter restarts at 0 without counting this play, so the tenth-play
    /// rule waits another ten plays.
    /// </summary>
    void IncreateNoOfTimesPlayed()
    {
        if (mbRateUsUsed)
        {
            mbRateUsUsed = false;
            miNoOfTimesPlayed = 0;
            return;
        }
        miNoOfTimesPlayed++;
    }


    #region IAP
    /// <summary>
    /// Values 0–4 go to the matching coins pack; any other value is ignored.
    /// </summary>
    public void IAPListener(int _iCoins)
    {
        mobjSoundMgr.PlayDeadSound();
        switch (_iCoins)
        {
            case 0:

                Persistent<InAppManager>.Instance.PurchaseCoinsPack(0);
                break;
            case 1:

                Persistent<InAppManager>.Instance.PurchaseCoinsPack(1);
                break;
            case 2:

                Persistent<InAppManager>.Instance.PurchaseCoinsPack(2);
                break;
            case 3:

                Persistent<InAppManager>.Instance.PurchaseCoinsPack(3);
                break;
            case 4:

                Persistent<InAppManager>.Instance.PurchaseCoinsPack(4);
                break;
            default:
                break;

        }
    }
    #endregion

    #region ET
    /// <summary>
    /// Each call raises the price by 10, giving 10, 20 and 30 gems on successive offers. If the
    /// balance cannot cover the price, the end screen opens instead of the panel.
    /// </summary>
    public void EnableEtPanel()
    {
        CloseGameHud();
        CameraTarget.blur.enabled = true;
        miSaveMeCount += 10;
        // With the 10-gem step, only the first continue panel of a run (count 10) offers the free
        // continue.
        if (miSaveMeCount > 10)
        {
            SaveMeFreeBtn.SetActive(false);
        }
        else
        {
            SaveMeFreeBtn.SetActive(true);
        }
        if (!doesHaveEnoughGems(miSaveMeCount))
        {
            EnableEndgameScreen();
            return;
        }
        EtGemReq_txt.GetComponent<Text>().text = miSaveMeCount.ToString();
        ETPanel.SetActive(true);
        GetComponent<Animation>().Play("Et_panelActivate");
        mePopup = ePopup.DefaultPanel;
    }


    /// <summary>
    /// Forces QuitApp, so while the panel is open Escape is ignored and Yes quits.
    /// </summary>
    public void EnableConfirmPanel()
    {
        CameraTarget.blur.enabled = true;
        CloseGameHud();
        GetComponent<Animation>().PlayQueued("Confirm_panelActivate");
        meConfirmType = eConfirmType.QuitApp;
    }

    public void EnableMsgBox()
    {
        CameraTarget.blur.enabled = true;
        CloseGameHud();
        Msg_panel.SetActive(true);
    }
    /// <summary>
    /// Resets to Default so Escape works again.
    /// </summary>
    public void DisableConfirmPanel()
    {
        CloseHud();
        GetComponent<Animation>().Play("Confirm_panel_Deactivate");
        meConfirmType = eConfirmType.Default;
    }
    public void DisableMsgPanel()
    {
        Msg_panel.SetActive(false);
    }

    public void EnableLanguagePanel()
    {
        CameraTarget.blur.enabled = true;
        CloseHud();
        LanguagePanel.SetActive(true);
        LanguagePanel.GetComponent<Animation>().Play("LanguageForword");
        mePopup = ePopup.LanguagePanel;
    }
    public void DisableLanguagePanel()
    {
        LanguagePanel.GetComponent<Animation>().Play("LanguageRev");
        GetComponent<Animation>().Play("LanguageDisable");
       
    }

    public void DisableEtPanel()
    {
        CloseHud();
        GetComponent<Animation>().Play("Et_panel_Deactivate");
        
    }

    #endregion ET

    #region CONFIRM

    /// <summary>
    /// Yes has an effect only for QuitApp; Default does nothing.
    /// </summary>
    void ConfirmYesTransit()
    {
        switch (meConfirmType)
        {
            case eConfirmType.QuitApp:
                Application.Quit();
                break;
            case eConfirmType.Default:
                break;
            default:
                break;
        }
    }
    #endregion END CONFIRM

    #region ESCAPE
    /// <summary>
    /// Escape first closes a message box and is ignored while a quit confirmation is up. Otherwise
    /// it acts as the back or pause button of the current screen, and on the play panel it asks to
    /// quit; the tutorial and other screens ignore it.
    /// </summary>
    void EscapeClickd()
    {
        if (mbIsMsgBoxOn)
        {
            DisableMsgPanel();
            mbIsMsgBoxOn = false;
            return;
        }
        if (meConfirmType == eConfirmType.QuitApp)
        {
            return;
        }
        switch (mePopup)
        {
            case ePopup.PlayPanel:
                DisablePlayPanel();
              
                ShowConfirmPanel(StringConstats.gstr_pQuit, StringConstats.gstr_pQuitMsg, eConfirmType.QuitApp);
                break;
            case ePopup.SettingPanel:
                SettingBackBtnListener();
                break;
            case ePopup.LanguagePanel:
                LanguageBackListener();
                break;
            case ePopup.EndPanel:
                HomeButtonListener();
                break;
            case ePopup.ShopPanel:
                ShopBackBtnListener();

                break;
            case ePopup.IAP_panel:
                IAPBackBtnListener();
                break;

            case ePopup.PlayingGame:
                PauseBtnListener();
                break;
            case ePopup.TutorialPanel:
                break;
        }
    }
    #endregion END ESCAPE

    #region OffersTypes
    /// <summary>
    /// Shows the flash, passes the amount to RewardSplash.mVideoCompleted and plays the particles.
    /// </summary>
    public void ShowRewardInteraction(int iReward)
    {
        ShowRewardSplash();
       RewardSplash.mVideoCompleted(iReward);       
        ShowParticleEffect();
    }
    /// <summary>
    /// Disables the first button under EndPanel and the video button's animator. It also fires
    /// Pressed on the gift heading's Animator when one sits on that object or a parent.
    /// </summary>
    void StopRwardAnimation()
    {
        EndPanel.GetComponentInChildren<Button>().interactable = false;
        mobjEndPanel_watchVideoBtn.GetComponent<Animator>().enabled = false;
        if (EndPanel_giftBox_heading_text.GetComponentInParent<Animator>() != null)
        {
            EndPanel_giftBox_heading_text.GetComponentInParent<Animator>().SetTrigger("Pressed");
        }
    }
    void ShowParticleEffect()
    {
        mobjParticle.SetActive(true);
        mobjParticle.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Snaps the image to black, then fades it to white over 0.001 s.
    /// </summary>
    void EnableRewardSplashPanel()
    {
        SplashReward_panel.SetActive(true);
        SplashPanel_img.GetComponent<Image>().CrossFadeColor(Color.black,0,true,true);
        SplashPanel_img.GetComponent<Image>().CrossFadeColor(new Color32(255, 255, 255, 255), 0.001F, true, true);
    }
    void ChangeColor()
    {
        float fAlpha = SplashPanel_img.GetComponent<Image>().color.a;
        if (fAlpha < 255)
        {
            fAlpha = fAlpha + 30;
            SplashPanel_img.GetComponent<Image>().color = new Color32(255, 255, 255, (byte)fAlpha);
        }
        else
        {
            CancelInvoke("ChangeColor");
        }
    }
    void DisableRewardSplashPanel()
    {
        SplashReward_panel.GetComponent<Animation>().Play("SplashReward_fadeOff");
        
    }
    /// <summary>
    /// After 0.02 s, fades the splash image to transparent over 0.05 s.
    /// </summary>
    IEnumerator StopRewardTransaction()
    {
        yield return new WaitForSeconds(0.02f);
        SplashPanel_img.GetComponent<Image>().CrossFadeColor (new Color32 (255, 255, 255, 0), 0.05f, true, true);
    }

    /// <summary>
    /// Hides the reward panel 0.8 s later.
    /// </summary>
    IEnumerator DeactivateRewardTransaction()
    {
        yield return new WaitForSeconds(0.8f);
        SplashReward_panel.SetActive(false);
    }
    #endregion offers

    #region CREDIT COINS
    /// <summary>
    /// Maps pack names to gems: gempack1 20, gempack2 50, gempack3 100 and gempack4 500; any other
    /// name credits nothing. Any credited pack also stores the ad-free status and sets mbIsAdFree.
    /// </summary>
    public void CreditCoins(string _strPackageName)
    {
        bool isGemsAdded = false;
        if(_strPackageName=="gempack1")
        {
            ShowMsgPanel("Credited", "20 " + StringConstats.gstr_pCoinsCredited);
            IncreaseGems(20);
            isGemsAdded = true;
        }
        if (_strPackageName == "gempack2")
        {
            ShowMsgPanel("Credited", "50 "+ StringConstats.gstr_pCoinsCredited);
            IncreaseGems(50);
            isGemsAdded = true;
        }
        if (_strPackageName == "gempack3")
        {
            ShowMsgPanel("Credited", "100 " + StringConstats.gstr_pCoinsCredited);
            IncreaseGems(100);
            isGemsAdded = true;
        }
        if (_strPackageName == "gempack4")
        {
            ShowMsgPanel("Credited", "500 " + StringConstats.gstr_pCoinsCredited);
            IncreaseGems(500);
            isGemsAdded = true;
        }
        if (isGemsAdded)
        {
            mobjPreferences.SetUserAdFreeStatus(System.Convert.ToString(isGemsAdded), mstrSalt);
            mbIsAdFree = true;
        }
    }
    void IncreaseGems(int _iNoOfGems)
    {
        BallSwipeController.gemsCollected += _iNoOfGems;
    }
    /// <summary>
    /// Each threshold is reported once, and the percentage passed is always 100 because a report
    /// happens only past its threshold; 750 of 500 gives 150, clamped to 100. The games counts use
    /// miNoOfTimesPlayed, which restarts after a rate prompt.
    /// </summary>
    void UpdateFinalAchivements()
    {      
        if (BallSwipeController.distanceTraveled >= 500 && mstrAchievementsUnlocked[0] != '1')
        {
            mobjCameraMain.GetComponent<GameCenter>().Travaled_500_Meters(CalculatePersentage(BallSwipeController.distanceTraveled, 500));
            mstrAchievementsUnlocked = ChangeCharOfString('1', 0);
        }
        if (BallSwipeController.distanceTraveled >= 1000 && mstrAchievementsUnlocked[1] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Travaled_1000_Meters(CalculatePersentage(BallSwipeController.distanceTraveled, 1000));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 1);
        }
        if (BallSwipeController.distanceTraveled >= 2500 && mstrAchievementsUnlocked[2] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Travaled_2500_Meters(CalculatePersentage(BallSwipeController.distanceTraveled, 2500));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 2);
        }
        if (BallSwipeController.distanceTraveled >= 5000 && mstrAchievementsUnlocked[3] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Travaled_5000_Meters(CalculatePersentage(BallSwipeController.distanceTraveled, 5000));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 3);
        }
        if (miNoOfTimesPlayed >= 25 && mstrAchievementsUnlocked[4] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Play_25_Games(CalculatePersentage(miNoOfTimesPlayed, 25));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 4);
        }
        if (miNoOfTimesPlayed >= 100 && mstrAchievementsUnlocked[5] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Play_100_Games(CalculatePersentage(miNoOfTimesPlayed, 100));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 5);
        }
        if (miNoOfTimesPlayed >= 500 && mstrAchievementsUnlocked[6] != '1')
        {
			mobjCameraMain.GetComponent<GameCenter>().Play_500_Games(CalculatePersentage(miNoOfTimesPlayed, 500));
			mstrAchievementsUnlocked = ChangeCharOfString('1', 6);
        }
        if (mstrAchievementsUnlocked[7] != '1' && IsSocialShareDone )
        {
    mobjCameraMain.GetComponent<GameCenter>().SharedTheGame(100);
			mstrAchievementsUnlocked = ChangeCharOfString('1', 7);
        }
	
    }
    /// <summary>
    /// Unknown type strings do nothing.
    /// </summary>
    void CheckForAchievements(string _strAchiementType)
    {
        switch (_strAchiementType)
        {
            case "RunGame":
                CheckIfTravelledAchieveDistance();
                break;
            case "WorldFirst":
                CheckIfUpgradedOneWorld();
                break;
            case "GemsCollected":
                CheckIfGemsAchieveCollected();
                break;
            case "CoinsCollected":
                CheckIfCoinsAchieveCollected();
                break;
            case "CollectedBoosters":
                CheckIfBoostersAchieveCollected();
                break;
        }

    }
    /// <summary>
    /// Integer percentage, truncated and clamped to 100: 499 of 500 gives 99, and 520 of 500 gives
    /// 100.
    /// </summary>
    int CalculatePersentage(float iHowMuch, int iHowMuchOf)
    {
		int iAchivedPercentage = (int)((iHowMuch * 100) / iHowMuchOf);
        if (iAchivedPercentage > 99)
        {
            iAchivedPercentage = 100;
        }
        return iAchivedPercentage;
    }

    void CheckIfGemsAchieveCollected()
    {
	
    }

    void CheckIfBoostersAchieveCollected()
    {
	
    }

    void CheckIfCoinsAchieveCollected()
    {
	
    }
    int GetBoosterCount()
    {        
        // Slot 8, the one after the achievement flags, holds the count as a character counted
        // from '0', so counts of 10 or more go on past '9'.
        return mstrAchievementsUnlocked[8] - '0';
    }
   internal static void BoosterIncrese()
    {
        // The count's character in slot 8 moves on by one.
       mstrAchievementsUnlocked= ChangeCharOfString((char)(mstrAchievementsUnlocked[8] + 1), 8);
    }
    void CheckIfUpgradedOneWorld()
    {

        int isWorldsCounter = 0;
        foreach (char tempWorld in mstrWorldUnlockStatus.ToCharArray())
        {
            if(tempWorld=='1')
            {
                isWorldsCounter++;                
            }
        }     
    }

    /// <summary>
    /// Always works on a copy of mstrAchievementsUnlocked, so the caller has to store the result
    /// back.
    /// </summary>
    private static string ChangeCharOfString(char _CharTOSet, int iIndex)
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder(mstrAchievementsUnlocked);
        builder[iIndex] = _CharTOSet;
        return builder.ToString();
    }
    /// <summary>
    /// Uses the same flags as UpdateFinalAchivements, so whichever sees a threshold first reports
    /// it. This one passes the threshold value itself, for example 500 for 500 metres.
    /// </summary>
    void CheckIfTravelledAchieveDistance()
    {
        if (BallSwipeController.distanceTraveled >= 500 && mstrAchievementsUnlocked[0] != '1')
        {           
            mobjCameraMain.GetComponent<GameCenter>().Travaled_500_Meters(500);
            mstrAchievementsUnlocked = ChangeCharOfString('1', 0);
        }
        if (BallSwipeController.distanceTraveled >= 1000 && mstrAchievementsUnlocked[1] != '1')
        {
            mobjCameraMain.GetComponent<GameCenter>().Travaled_1000_Meters(1000);
            mstrAchievementsUnlocked = ChangeCharOfString('1', 1);
        }
        if (BallSwipeController.distanceTraveled >= 2500 && mstrAchievementsUnlocked[2] != '1')
        {
            mobjCameraMain.GetComponent<GameCenter>().Travaled_2500_Meters(2500);
            mstrAchievementsUnlocked = ChangeCharOfString('1', 2);
        }
        if (BallSwipeController.distanceTraveled >= 5000 && mstrAchievementsUnlocked[3] != '1')
        {
            mobjCameraMain.GetComponent<GameCenter>().Travaled_5000_Meters(5000);
            mstrAchievementsUnlocked = ChangeCharOfString('1', 3);
        }
    }

    /// <summary>
    /// Unlocks and selects ball 3 and sets flag 7 directly, so UpdateFinalAchivements does not
    /// report the share after this.
    /// </summary>
    void SocialShareDone()
    {
        EnableUserBall(3);       
       mstrAchievementsUnlocked=ChangeCharOfString('1', 7);
    }
    #endregion
    #endregion
    /// <summary>
    /// Returns the highest affordable locked ball index, or 0 when there is none. With 1200 gems
    /// and "1000000000", indexes 1 (cost 0), 2 (500) and 3 (1000) qualify and 3 wins, while 4 needs
    /// 1500.
    /// </summary>
    int IsBallAvaialbleToUnlock()
    {
        int _iBallIndex = 0;
        for (int i = 0; i <= miBallCost.Length - 1; i++)
        {
            if (BallSwipeController.gemsCollected >= miBallCost[i] && mstrBallUnlockStatus[i] == '0')
            {
                _iBallIndex = i;
            }
        }
        return _iBallIndex;

    }

    /// <summary>
    /// Handler for the progress timeout subscribed in OnEnable: the continue offer closes and the
    /// end screen opens.
    /// </summary>
    void OnProgressbarDone()
    {
        ETPanel.SetActive(false);
        EnableEndgameScreen();
    }
}
