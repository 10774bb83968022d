// The engine's scenes, built in code: 0 the splash, 1 "GamePlay" and 2 "Tutorial". Each builder
// makes the objects the game's scripts find by field, name, path or tag, with the components they
// read. Art is blank; a panel Animation's clips show or hide panels as their names say.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Holds the three scene builders, which Register hands to Host by index and name, and the small
/// factories they share; a builder only creates, names, tags and wires objects, and whatever runs
/// on them starts later.
/// </summary>
public static class Scenes
{
	/// <summary>Where Analytics sends its hits: this machine.</summary>
	public const string AnalyticsUrl = "http://127.0.0.1:8125/collect";

	/// <summary>
	/// The position in this array is the language index: Loc passes each entry as a field name to
	/// Host.SetField on Localization, so every entry must name such a field, and each label array
	/// below must follow the same order.
	/// </summary>
	static readonly string[] Languages = { "English", "Deutsche", "French", "German", "Korean", "Italian", "Portuguese", "Rusian", "Spanish", "Chinese", "Welsh" };
	/// <summary>
	/// Each label array has eleven entries, one per Languages entry. Loc walks the label array and
	/// indexes Languages by the same position, so a label array longer than Languages would run
	/// past its end.
	/// </summary>
	static readonly string[] PlayLabel = { "PLAY", "SPIELEN", "JOUER", "SPIELEN", "플레이", "GIOCA", "JOGAR", "ИГРАТЬ", "JUGAR", "开始", "CHWARAE" };
	static readonly string[] LanguageLabel = { "LANGUAGE", "SPRACHE", "LANGUE", "SPRACHE", "언어", "LINGUA", "IDIOMA", "ЯЗЫК", "IDIOMA", "语言", "IAITH" };
	static readonly string[] SettingsLabel = { "SETTINGS", "EINSTELLUNGEN", "PARAMÈTRES", "EINSTELLUNGEN", "설정", "IMPOSTAZIONI", "CONFIGURAÇÕES", "НАСТРОЙКИ", "AJUSTES", "设置", "GOSODIADAU" };

	/// <summary>
	/// Program.Start calls this before Host.LoadScene(0). The indexes given here are the ones
	/// LoadScene takes, and the ones Screen compares with Application.loadedLevel, where 2 means
	/// the tutorial.
	/// </summary>
	public static void Register()
	{
		// Only the builder delegates are passed here; no object exists until Host invokes a
		// builder.
		Host.RegisterScene(0, "Splash", BuildSplash);
		Host.RegisterScene(1, "GamePlay", BuildGamePlay);
		Host.RegisterScene(2, "Tutorial", BuildTutorial);
	}

	// ---------------------------------------------------------------- scene 0

	/// <summary>LoadScene fades its black overlay to clear, then loads scene 1, stretching the bar.
	/// DataManager loads the saved progress here, before scene 1 starts, and stays across loads.</summary>
	public static void BuildSplash()
	{
		// Created first and at the root, with no parent or other components.
		Obj("DataManager", null, typeof(DataManager));
		GameObject splash = Obj("Splash", null, typeof(LoadScene));
		LoadScene load = splash.GetComponent<LoadScene>();
		// LoadScene keeps the Overlay object itself as its image; the black colour set next is the
		// opaque start of the fade.
		load.image = Obj("Overlay", splash, typeof(Image));
		load.image.GetComponent<Image>().color = Color.black;
		// The RectTransform is what a stretching bar needs beside its Image.
		load.progress = Obj("ProgressBar", splash, typeof(RectTransform), typeof(Image));
	}

	// ---------------------------------------------------------------- scene 1

	public static void BuildGamePlay()
	{
		// The ball and the canvas are built first because the camera's CameraTarget and
		// WorldEditor are given references to them, and to the crash effect, below.
		GameObject crash;
		GameObject ball = BallPrefab(out crash);
		GameObject canvas = GamePlayCanvas();

		// Two AudioSources are added, so this camera holds two separate sources.
		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(CameraTarget), typeof(Blur), typeof(MotionBlur),
			typeof(AudioSource), typeof(AudioSource), typeof(GameCenter), typeof(WorldEditor));
		// Unity's Camera.main looks cameras up by this tag.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 3, -6);
		// MotionBlur starts disabled; Blur keeps its default state.
		cam.GetComponent<MotionBlur>().enabled = false;
		CameraTarget target = cam.GetComponent<CameraTarget>();
		target.ballPrefab = ball.transform;
		target.offset = new Vector3(0, 0.75f, -1.8f);
		// canvasPrefab is set by name through Host.SetField, unlike the public fields assigned
		// directly around it.
		Host.SetField(target, "canvasPrefab", canvas.transform);

		WorldEditor world = cam.GetComponent<WorldEditor>();
		world.dustParticle = Obj("Dust", cam, typeof(ParticleSystem));
		world.ballCrash = crash;
		// The chained assignment hands WorldEditor the same new Material object that was assigned
		// to the ball's renderer; the trail material on the next line is handled the same way.
		world.ballMaterial = ball.GetComponent<MeshRenderer>().material = new Material { name = "Ball" };
		world.trailMaterial = ball.GetComponent<TrailRenderer>().material = new Material { name = "Trail" };
		world.wallMaterial = new Material { name = "Wall" };
		// Worlds 0..7 have prices; balls 0..4. ballColor serves both indexes.
		world.cameraColor = Colors(8, 0.2f);
		// Colors(8, 0.5f) gives, for example, index 2 = (0.25, 0.5, 0.75); the three lists differ
		// only in their green value.
		world.fogColor = Colors(8, 0.5f);
		world.ballColor = Colors(8, 0.8f);
		world.wallTexture = new List<Texture>();
		// One texture per world index, named Wall0 to Wall7.
		for (int i = 0; i < 8; i++) world.wallTexture.Add(new Texture { name = "Wall" + i });

		PlatformGeneretor gen = Obj("PlatformGenerator", null, typeof(PlatformGeneretor)).GetComponent<PlatformGeneretor>();
		// The pools wait behind the start (z -20) or inactive until the generator places and shows them.
		Host.SetField(gen, "platformPrefab", Piece("Platform", "platform", true, new Vector3(0, 0, -20), typeof(BoxCollider)));
		Host.SetField(gen, "topObstaclePrefab", Piece("TopObstacle", "obstacle", true, new Vector3(0, 0, -20), typeof(BoxCollider)));
		Host.SetField(gen, "deObstaclePrefab", Piece("DeadEnd", "obstacle", true, new Vector3(0, 0, -20), typeof(BoxCollider)));
		// Unlike the three pools above, the red, shrinking, coin and gem pieces start inactive at
		// the origin.
		Transform red = Piece("RedPlatform", "platform", false, Vector3.zero, typeof(BoxCollider), typeof(Rigidbody), typeof(FallingPlatform_Tutorial));
		// A kinematic body is not moved by gravity or collisions.
		red.GetComponent<Rigidbody>().isKinematic = true;
		Host.SetField(gen, "redObstaclePrefab", red);
		Host.SetField(gen, "sObstaclePrefab", Piece("ShrinkingPlatform", "platform", false, Vector3.zero, typeof(BoxCollider), typeof(ShrinkingPlatform)));
		// Piece turns the collider of anything tagged coins or gems into a trigger and scales it
		// (0.5 for coins, 0.8 for gems).
		Host.SetField(gen, "coinPrefab", Piece("Coin", "coins", false, Vector3.zero, typeof(BoxCollider), typeof(RotateCoin)));
		Host.SetField(gen, "gemPrefab", Piece("Gem", "gems", false, Vector3.zero, typeof(BoxCollider), typeof(RotateCoin)));
		// The first platform of each lane spans z 0..30 under the ball.
		Host.SetField(gen, "startPosition", new Vector3(0, 0, 30));

		Obj("Notifications", null, typeof(Notifications));
		Obj("InAppManager", null, typeof(InAppManager));
		GameObject services = Obj("GameServicesManager", null, typeof(GameServicesManager));
		services.GetComponent<GameServicesManager>().profilePicture = Obj("ProfilePicture", services, typeof(Image));
		// This overrides the field's own default with the value of AnalyticsUrl.
		Obj("Analytics", null, typeof(Analytics)).GetComponent<Analytics>().collectUrl = AnalyticsUrl;
	}

	/// <summary>The ball prefab; crash is its collision effect, whose colours WorldEditor sets.</summary>
	static GameObject BallPrefab(out GameObject crash)
	{
		// The ball is built at the root with every component its scripts read, and is marked as a
		// prefab only at the end, after its fields are set.
		GameObject ball = Obj("Ball", null, typeof(BallSwipeController), typeof(Rigidbody), typeof(SphereCollider),
			typeof(MeshRenderer), typeof(TrailRenderer), typeof(DestroyFallingBall));
		ball.transform.position = new Vector3(0, 0.5f, 0);
		BallSwipeController swipe = ball.GetComponent<BallSwipeController>();
		// crash leaves through the out parameter so that BuildGamePlay can hand the same object to
		// WorldEditor.ballCrash.
		crash = Effect("BallCrash");
		// The crash effect's two child particle systems.
		Obj("Stretch PS", crash, typeof(ParticleSystem));
		Obj("Star PS", crash, typeof(ParticleSystem));
		// The shadow is a separate prefab root, not a child of the ball.
		Host.SetField(swipe, "ballShadow", Prefab(Obj("BallShadow", null, typeof(MeshRenderer))).transform);
		Host.SetField(swipe, "ballCollisionEffect", crash.transform);
		Host.SetField(swipe, "gemCollisionEffect", Effect("GemEffect").transform);
		Host.SetField(swipe, "coinCollisionEffect", Effect("CoinEffect").transform);
		Host.SetField(swipe, "teleporterCollisionEffect", Effect("TeleporterEffect").transform);
		return Prefab(ball);
	}

	/// <summary>The canvas prefab: its first child "UI" holds GUIListener and every panel it uses.</summary>
	static GameObject GamePlayCanvas()
	{
		// A bare root with no components; everything it shows lives under "UI".
		GameObject root = Obj("Canvas", null);
		// Far above the level, so that the shop carousel's colliders meet nothing of it.
		root.transform.position = new Vector3(0, 5000, 0);
		GameObject ui = Obj("UI", root, typeof(GUIListener), typeof(SoundMgr), typeof(AudioSource), typeof(Animation), typeof(VideoHelper));
		GUIListener gui = ui.GetComponent<GUIListener>();
		// Shows returns null for "CountDown", which contains neither a show nor a hide marker, so
		// this clip changes nothing.
		Clips(ui, null, "CountDown");
		// These clips sit on UI's Animation and look up the child "PlayPanel" by name each time
		// they play, so the panel may be created further down; FadeIn shows it and FadeOff hides
		// it.
		Clips(ui, "PlayPanel", "PlayPanelFadeIn", "PlayPanelFadeOff");
		Clips(ui, "SettingPanel", "SettingPanelDisable");
		Clips(ui, "EndPanel", "EndPanelActivate");
		// "Et_panel_Deactivate" contains "activate", but the hide endings are checked first, so it
		// hides ETPanel while "Et_panelActivate" shows it.
		Clips(ui, "ETPanel", "Et_panelActivate", "Et_panel_Deactivate");
		Clips(ui, "Confirm_panel", "Confirm_panelActivate", "Confirm_panel_Deactivate");
		Clips(ui, "Language", "LanguageDisable");
		// Five sprites, named Ball0 to Ball4.
		gui.BallsSprites = Sprites("Ball", 5);

		GameObject hud = Obj("GamePlayHUD", ui);
		gui.hudScoreText = Txt("ScoreText", hud, "0");
		gui.hudCoinsText = Txt("CoinsText", hud, "0");
		gui.hudGemsText = Txt("GemsText", hud, "0");
		Btn("Pause", hud);

		// Off hides the panel until the PlayPanelFadeIn clip on UI shows it.
		GameObject play = Off(Obj("PlayPanel", ui));
		// Btn returns the button, which becomes the label's parent; Loc returns the label, so
		// PlayBtn_txt holds the text object, not the button.
		gui.PlayBtn_txt = Loc("PlayText", Btn("PlayBtn", play), PlayLabel);
		Loc("SettingText", Btn("SettingBtn", play), SettingsLabel);
		// The badge is a child of ShopBtn.
		Obj("ShopBadge", Btn("ShopBtn", play), typeof(Image), typeof(NotificationShop));
		Loc("LanguageText", Btn("LanguageBtn", play), LanguageLabel);
		foreach (string b in new[] { "TutorialBtn", "LeaderboardBtn", "AchievementBtn", "ShareBtn" }) Btn(b, play);

		GameObject pause = Off(Obj("PausePanel", ui));
		Btn("ResumeBtn", pause);
		Btn("HomeBtn", pause);

		GameObject setting = Off(Obj("SettingPanel", ui));
		// SettingPanel has two routes: its own clips show (Forword) or hide (Reverse) the panel
		// itself, and UI's SettingPanelDisable hides it by name.
		Clips(setting, null, "SettingPanelForword", "SettingPanelReverse");
		Loc("SettingHeading", setting, SettingsLabel);
		// Sound_btn receives the Text child, not the button; Vibration_btn on the next line is
		// handled the same way.
		gui.Sound_btn = Txt("SoundText", Btn("SoundBtn", setting));
		gui.Vibration_btn = Txt("VibrationText", Btn("VibrationBtn", setting));
		Btn("BackBtn", setting);

		gui.LanguageHeading_txt = LanguagePanel(ui);

		GameObject tutorial = Off(Obj("TutorialPanel", ui));
		// Neither "TutoNext" nor "TutoPre" has a marker, so both clips change nothing.
		Clips(tutorial, null, "TutoNext", "TutoPre");
		gui.TutoNext_btn = Btn("NextBtn", tutorial);
		gui.TutoPre_btn = Btn("PreBtn", tutorial);

		GameObject splash = Off(Obj("LoadingScreenSplash", ui, typeof(Image)));
		gui.SplashPanel_LoadingInfo_txt = Txt("LoadingInfo", splash);

		GameObject confirm = Off(Obj("Confirm_panel", ui));
		gui.ConfirmPanel_text = Txt("Heading", confirm);
		gui.Confirm_msgText = Txt("Message", confirm);
		Btn("YesBtn", confirm);
		Btn("NoBtn", confirm);

		GameObject msg = Off(Obj("Msg_panel", ui));
		gui.MsgBox_msg_txt = Txt("Message", msg);
		Btn("OkBtn", msg);

		GameObject iap = Off(Obj("IAP_panel", ui));
		// Four buttons, Pack0 to Pack3.
		for (int i = 0; i < 4; i++) Btn("Pack" + i, iap);
		Btn("BackBtn", iap);

		GameObject et = Off(Obj("ETPanel", ui));
		gui.EtGemReq_txt = Txt("GemReq", et);
		Obj("Timer", et, typeof(Image), typeof(CiclularProgress));
		Btn("ContinueBtn", et);
		gui.SaveMeFreeBtn = Btn("SaveMeFreeBtn", et);
		Btn("CloseBtn", et);

		GameObject end = Off(Obj("EndPanel", ui));
		// "EndPanelForword" shows EndPanel itself; UI's "EndPanelActivate" shows it by name.
		Clips(end, null, "EndPanelForword");
		Btn("ReplayBtn", end); // the first Button, which GUIListener switches on and off
		Btn("HomeBtn", end);
		Btn("ShopBtn", end);
		gui.HighScore_txt = Txt("Score", end);
		gui.NewHighScore_txt = Txt("Best", end);
		gui.EndPanel_gem_text = Txt("Gems", end);
		// Find looks only at EndPanel's direct children and gets the "Gems" text created just
		// above; ShowResultUI is added to that text.
		end.transform.Find("Gems").gameObject.AddComponent<ShowResultUI>();
		gui.BestScoreEffect = Off(Obj("BestScoreEffect", end));
		gui.mobjParticle = Off(Obj("Confetti", end, typeof(ParticleSystem)));
		gui.BlinkShareBtn_Animated = Off(Btn("ShareBtnAnimated", end, typeof(Animator)));
		gui.BlinkShareBtn_Normal = Btn("ShareBtn", end);
		// Offers: 0 video, 1 free gift, 2 rate us, 3 unlockable ball; 4..7 the same once used.
		var offers = new GameObject[8];
		// The chained assignment stores the video button both in the offers array and in its own
		// GUIListener field.
		offers[0] = gui.mobjEndPanel_watchVideoBtn = Btn("VideoOffer", end, typeof(Animator));
		offers[1] = Btn("GiftOffer", end, typeof(Animator));
		gui.EndPanel_giftBox_heading_text = Txt("GiftHeading", offers[1], "FREE GIFT");
		offers[2] = Btn("RateUsOffer", end);
		offers[3] = Btn("BallOffer", end, typeof(Animator), typeof(UiEnableHelper));
		// EnumOf returns a value of UiEnableHelper's non-public nested DecisionMode enum, which is
		// then written to the helper's mDecisionMode by name.
		Host.SetField(offers[3].GetComponent<UiEnableHelper>(), "mDecisionMode", EnumOf(typeof(UiEnableHelper), "DecisionMode", "BallUnlockOfer"));
		gui.OffersUnlockableBallImg = Obj("BallImg", offers[3], typeof(Image));
		// Offers 4 to 7 are plain objects with no Button or Image; only GiftTimer has a child, its
		// timer text.
		offers[4] = Obj("VideoUsed", end);
		offers[5] = Obj("GiftTimer", end);
		gui.Timer_txt = Txt("TimerText", offers[5]);
		offers[6] = Obj("RateUsUsed", end);
		offers[7] = Obj("BallOfferUsed", end);
		// All eight offers start hidden, whichever index they hold.
		foreach (GameObject o in offers) Off(o);
		gui.Offers_widgets = offers;

		GameObject store = Off(Obj("StorePanel", ui, typeof(StoreClickHandler)));
		// "StoreForword 1" contains "forword" and shows the store. "Store_rev_Forword_copyRev"
		// contains "forword" too, but in lower case it ends with "rev", which is checked first, so
		// it hides the store.
		Clips(store, null, "StoreForword 1", "Store_rev_Forword_copyRev");
		GameObject banner = Obj("Banner", store, typeof(Image));
		GameObject priceBg = Obj("PriceBg", store, typeof(Image));
		gui.mobjPrice = Txt("Price", priceBg);
		GameObject coin = Obj("CoinImg", priceBg, typeof(Image));
		GameObject ribbon = Obj("BlueRibbon", priceBg, typeof(Image));
		foreach (string b in new[] { "BuyBtn", "BallsTabBtn", "WorldsTabBtn", "BackBtn" }) Btn(b, store);
		// The store's own "Gems" text gets a TextDisplayHelper.
		Txt("Gems", store).AddComponent<TextDisplayHelper>();
		StoreClickHandler handler = store.GetComponent<StoreClickHandler>();
		// The order is fixed: ShopTab reads shop[0] to shop[4] as banner, price background, price
		// text, coin image and ribbon.
		GameObject[] shop = { banner, priceBg, gui.mobjPrice, coin, ribbon };
		// The balls tab is stored in GemsTab_btn and stays shown, while the worlds tab starts
		// hidden. Each call writes its scroll content straight into StoreClickHandler through the
		// out argument.
		gui.GemsTab_btn = ShopTab(store, "BallsTab", "Ball", "Balls", true, shop, out handler.BallScrollContent);
		gui.WorldTab_btn = Off(ShopTab(store, "WorldsTab", "World", "World", false, shop, out handler.WorldScrollContent));

		GameObject reward = Obj("RewardSplash", ui, typeof(RewardSplash)); // hides itself in Awake
		Obj("SplashImg", reward, typeof(Image));
		Obj("CircleImg", reward, typeof(Image));
		Obj("GemImg", reward, typeof(Image));
		Txt("Reward_txt", reward);
		// The only text in the splash with a starting value.
		Txt("Next_Reward", reward, "Next reward soon");
		gui.mobjRewardFlash = reward;
		// Marks the whole canvas tree, with every panel under it, as one prefab.
		return Prefab(root);
	}

	/// <summary>A shop tab: the carousel items prefix1..prefix5 (tagged) in a scroll content that
	/// StoreClickHandler slides, and the "ImgScalar" trigger whose ScaleObject prices the item in it.</summary>
	static GameObject ShopTab(GameObject store, string name, string prefix, string tag, bool balls, GameObject[] shop, out GameObject content)
	{
		GameObject tab = Obj(name, store);
		// ImgScalar is added to the tab later with Obj, which puts it at the tab's own place, x 0.
		content = Obj("ScrollContent", tab, typeof(RectTransform));
		// Item i lies at 58 i - 116 in a content at 116 - 58 k, so item k sits on ImgScalar.
		content.transform.localPosition = new Vector3(116, 0, 0);
		for (int i = 1; i <= 5; i++)
		{
			GameObject item = Obj(prefix + i, content, typeof(Image), typeof(Animator), typeof(BoxCollider));
			// The tag is "Balls" or "World", depending on which tab this is.
			item.tag = tag;
			item.transform.localPosition = new Vector3(58 * (i - 1) - 116, 0, 0);
			// Carousel sprites are named prefix1 to prefix5, while the mobjSprites list set below
			// is named prefix0 to prefix4.
			item.GetComponent<Image>().sprite = new Sprite { name = prefix + i };
		}
		GameObject scalar = Obj("ImgScalar", tab, typeof(BoxCollider), typeof(Rigidbody), typeof(ScaleObject));
		// In Unity, trigger events need a Rigidbody on one of the two colliders. The kinematic
		// body here gives ImgScalar one without physics moving it, so carousel items passing
		// through raise trigger events.
		scalar.GetComponent<BoxCollider>().isTrigger = true;
		scalar.GetComponent<Rigidbody>().isKinematic = true;
		ScaleObject so = scalar.GetComponent<ScaleObject>();
		so.mbIsBall = balls;
		so.mbIsSelectable = true;
		so.mobjBannerImg = shop[0];
		so.BackGround_price_img = shop[1];
		so.mobjPrice = shop[2];
		so.WorldCoin_img = shop[3];
		so.BlueRibbon_img = shop[4];
		so.WorldBg_img = Sprites("WorldBanner", 5);
		so.mobjSpBaught = Sprites("PriceBg", 3); // bought or share, not bought, selected
		so.mobjSprites = Sprites(prefix, 5);
		return tab;
	}

	/// <summary>The "Language" panel, the same in both scenes; returns its localized heading.</summary>
	static GameObject LanguagePanel(GameObject ui)
	{
		GameObject lang = Off(Obj("Language", ui));
		// The Forword and Rev clips show and hide the panel itself. The parent's "LanguageDisable"
		// hides it by finding the child "Language", so this object must keep that name in both
		// scenes.
		Clips(lang, null, "LanguageForword", "LanguageRev");
		GameObject heading = Loc("LanguageHeading", lang, LanguageLabel);
		// Eleven buttons, named by the Languages entries in index order.
		foreach (string l in Languages) Btn(l, lang); // LanguageBtnListener(index)
		Btn("BackBtn", lang);
		return heading;
	}

	// ---------------------------------------------------------------- scene 2

	public static void BuildTutorial()
	{
		// The tutorial's listener sits on the canvas itself, with no "UI" child, and this canvas
		// is never marked as a prefab.
		GameObject canvas = Obj("Canvas", null, typeof(GUIListener_tutorial), typeof(Animation));
		GUIListener_tutorial gui = canvas.GetComponent<GUIListener_tutorial>();
		Clips(canvas, null, "CountDown");
		Clips(canvas, "PlayPanel", "PlayPanelFadeIn", "PlayPanelFadeOff");
		Clips(canvas, "SettingPanel", "SettingPanelDisable");
		Clips(canvas, "EndPanel", "EndPanelActivate");
		Clips(canvas, "ETPanel", "Et_panelActivate", "Et_panel_Deactivate");
		// "StorePanelDeActivat" is caught by the "deactivat" ending, so it hides StorePanel.
		Clips(canvas, "StorePanel", "StorePanelDeActivat");
		Clips(canvas, "Language", "LanguageDisable");
		gui.WorldBg_img = Sprites("WorldBand", 2); // locked, unlocked

		// The tutorial's HUD is named HeadsUpDisplay, not GamePlayHUD as in scene 1.
		GameObject hud = Obj("HeadsUpDisplay", canvas);
		gui.hudScoreText = Txt("ScoreText", hud, "0");
		gui.hudCoinsText = Txt("CoinsText", hud, "0");
		gui.hudGemsText = Txt("GemsText", hud, "0");
		Btn("Pause", hud);

		GameObject play = Off(Obj("PlayPanel", canvas));
		gui.PlayBtn_txt = Loc("PlayText", Btn("PlayBtn", play), PlayLabel);
		foreach (string b in new[] { "SettingBtn", "ShopBtn", "LanguageBtn" }) Btn(b, play);

		GameObject pause = Off(Obj("PausePanel", canvas));
		Btn("ResumeBtn", pause);
		Btn("HomeBtn", pause);

		GameObject setting = Off(Obj("SettingPanel", canvas));
		Clips(setting, null, "SettingPanelForword", "SettingPanelReverse");
		gui.Sound_btn = Txt("SoundText", Btn("SoundBtn", setting));
		gui.Vibration_btn = Txt("VibrationText", Btn("VibrationBtn", setting));
		Btn("BackBtn", setting);

		gui.LanguageHeading_txt = LanguagePanel(canvas);

		GameObject store = Off(Obj("StorePanel", canvas));
		Clips(store, null, "StoreForword 1", "Store_rev_Forword_copyRev");
		foreach (string b in new[] { "GemsTabBtn", "WorldsTabBtn", "BackBtn" }) Btn(b, store);
		// The worlds tab starts shown and the gems tab, further down, starts hidden.
		gui.WorldTab_btn = Obj("WorldsTab", store);
		gui.WorldCost_txt = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject w = Btn("World" + i, gui.WorldTab_btn); // WorldBuyBtnListener(i)
			// WorldCost_txt[i] holds the Cost text inside button World i, not the button.
			gui.WorldCost_txt[i] = Txt("Cost", w);
			Obj("BlackBand", w, typeof(Image));
			Obj("CoinImage", w, typeof(Image));
		}
		gui.GemsTab_btn = Off(Obj("GemsTab", store));
		// Packs here are numbered 1 to 3, unlike scene 1's Pack0 to Pack3.
		for (int i = 1; i <= 3; i++) Btn("Pack" + i, gui.GemsTab_btn); // BuyCoinsBtnListener(i)

		GameObject end = Off(Obj("EndPanel", canvas));
		Clips(end, null, "EndPanelForword");
		foreach (string b in new[] { "ReplayBtn", "HomeBtn", "ShopBtn" }) Btn(b, end);
		gui.HighScore_txt = Txt("Score", end);
		gui.NewHighScore_txt = Txt("NewBest", end, "NEW BEST");

		GameObject et = Off(Obj("ETPanel", canvas));
		Btn("ContinueBtn", et);
		Btn("CloseBtn", et);

		GameObject loading = Off(Obj("LoadingScreenSplash", canvas, typeof(Image)));
		Obj("GameLogo", loading, typeof(Image));

		// The tutorial's hints, which the ball shows step by step.
		GameObject hint = Obj("TutoHint", canvas, typeof(Image));
		// None of these clip names has a marker, so none of them shows or hides anything.
		Clips(hint, null, "UpMove", "LeftMove", "RightMove");
		// The hint image, black patch and both headings start active.
		GameObject patch = Obj("TutoBlackPatch", canvas, typeof(Image));
		GameObject heading = Txt("TutoHeading", canvas);
		GameObject sub = Txt("TutoHeadingSub", canvas);

		GameObject ball = Obj("TutorialBall", null, typeof(BallSwipeController_tutorial), typeof(Rigidbody), typeof(SphereCollider),
			typeof(MeshRenderer), typeof(TrailRenderer), typeof(DestroyFallingBall));
		BallSwipeController_tutorial swipe = ball.GetComponent<BallSwipeController_tutorial>();
		swipe.mobjSpTutoImage = hint;
		swipe.mobjSpTutoBlackPatchImage = patch;
		swipe.mobjTutoHeading_txt = heading;
		swipe.mobjTutoHeadingSub_txt = sub;
		// Five hint sprites, Hint0 to Hint4.
		Host.SetField(swipe, "mobjSpTutoImage_sprits", Sprites("Hint", 5));
		Host.SetField(swipe, "tolerance", 20f);
		// staticBall receives the GameObject itself; the shadow and effects below receive
		// Transforms.
		Host.SetField(swipe, "staticBall", Prefab(Obj("StaticBall", null, typeof(MeshRenderer))));
		Host.SetField(swipe, "ballShadow", Prefab(Obj("BallShadow", null, typeof(MeshRenderer))).transform);
		Host.SetField(swipe, "ballCollisionEffect", Effect("BallCrash").transform);
		Host.SetField(swipe, "gemCollisionEffect", Effect("GemEffect").transform);
		Host.SetField(swipe, "coinCollisionEffect", Effect("CoinEffect").transform);
		// The return value is not needed; the call is made only to mark the ball.
		Prefab(ball);

		// The camera puts the ball at its own x and y, z 9; it drops onto the floor.
		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(CameraTarget_tutorial), typeof(Blur));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 2, -2);
		CameraTarget_tutorial target = cam.GetComponent<CameraTarget_tutorial>();
		target.ballPrefab = ball.transform;
		target.offset = new Vector3(0, 0.6f, -1.5f);
		// At y −0.5 with height 1 its top is at y 0, level with the floors below, and the length
		// of 10 set next spans z 145 to 155.
		Transform shrinking = Piece("ShrinkingPlatform", "platform", true, new Vector3(0, -0.5f, 150), typeof(BoxCollider), typeof(ShrinkingPlatform_tutorial));
		shrinking.localScale = new Vector3(2, 1, 10);
		target.shrinkingPlatform = shrinking;

		EndlessBG_tutorial bg = Obj("EndlessBG", null, typeof(EndlessBG_tutorial)).GetComponent<EndlessBG_tutorial>();
		bg.prefab = Prefab(Obj("BGBlock", null, typeof(MeshRenderer))).transform;
		bg.numberOfObjects = 12;
		bg.prefabScale = 20;
		bg.recycleOffset = 20;
		bg.startPosition = new Vector3(8, -3, -20);

		// A plain floor in the three lanes, z -10..230, past the tutorial's end at 210; the middle lane
		// leaves z 143..157 to the shrinking platform (145..155), so the ball stands on it alone.
		foreach (Vector3 f in new[] { new Vector3(-4, -10, 230), new Vector3(4, -10, 230), new Vector3(0, -10, 143), new Vector3(0, 157, 230) })
		{
			GameObject floor = Obj("Floor", null, typeof(BoxCollider));
			floor.tag = "platform";
			// Each vector packs lane x, start z and end z into x, y and z. For example, (0, 157,
			// 230) gives a floor centred at z 193.5 with length 73; (0, −10, 143) gives centre
			// 66.5 and length 153.
			floor.transform.position = new Vector3(f.x, -0.5f, (f.y + f.z) / 2);
			floor.transform.localScale = new Vector3(2, 1, f.z - f.y);
		}
	}

	// ---------------------------------------------------------------- helpers

	/// <summary>A new object under parent (null: at the root), at the parent's place, with the components.</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			// Only the position is reset; rotation and scale are left untouched.
			go.transform.localPosition = Vector3.zero;
		}
		// Components are added in the order given, and a type listed twice is added twice.
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Txt(string name, GameObject parent, string text = "")
	{
		GameObject go = Obj(name, parent, typeof(Text));
		go.GetComponent<Text>().text = text;
		return go;
	}

	static GameObject Btn(string name, GameObject parent, params Type[] more)
	{
		// Every button gets an Image and a Button before any extra types.
		GameObject go = Obj(name, parent, typeof(Image), typeof(Button));
		foreach (Type t in more) go.AddComponent(t);
		return go;
	}

	/// <summary>A label whose Localization holds a text for each language index.</summary>
	static GameObject Loc(string name, GameObject parent, string[] texts)
	{
		// The first text, English, is shown until Localization changes it.
		GameObject go = Txt(name, parent, texts[0]);
		Localization loc = go.AddComponent<Localization>();
		// texts.Length drives the loop, so texts may not have more entries than Languages.
		for (int i = 0; i < texts.Length; i++) Host.SetField(loc, Languages[i], texts[i]);
		return go;
	}

	static GameObject Off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Prefab(GameObject root)
	{
		Host.MarkPrefab(root);
		return root;
	}

	/// <summary>
	/// A particle-system prefab at the root, left active.
	/// </summary>
	static GameObject Effect(string name) { return Prefab(Obj(name, null, typeof(ParticleSystem))); }

	/// <summary>A level piece prefab, tagged, at a place; coins and gems get trigger colliders.</summary>
	static Transform Piece(string name, string tag, bool active, Vector3 position, params Type[] components)
	{
		GameObject go = Obj(name, null, components);
		go.tag = tag;
		go.transform.position = position;
		// The coin and gem branch needs a Collider among the components: GetComponent would return
		// null and the next line would throw. Both callers pass a BoxCollider.
		if (tag == "coins" || tag == "gems")
		{
			go.GetComponent<Collider>().isTrigger = true;
			go.transform.localScale = tag == "coins" ? new Vector3(0.5f, 0.5f, 0.5f) : new Vector3(0.8f, 0.8f, 0.8f);
		}
		// Activity is set last, after the tag, position and scale.
		go.SetActive(active);
		return Prefab(go).transform;
	}

	/// <summary>Clips on the object's Animation. A clip whose name says show ("...FadeIn",
	/// "...Activate", "...Forword") or hide ("...FadeOff", "...Disable", "...Deactivate",
	/// "...DeActivat", "...Reverse", "...Rev") does so to the named child of the animated object
	/// (target null: the object itself); other clips do nothing.</summary>
	static void Clips(GameObject go, string target, params string[] names)
	{
		// An existing Animation is reused, so repeated calls on one object add their clips to the
		// same component.
		Animation anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string name in names)
		{
			// The show or hide decision is made once per clip name and captured by the clip.
			bool? show = Shows(name);
			anim.AddClip(name, self =>
			{
				// The target child is looked up each time the clip plays. If no direct child of
				// that name exists then, Find returns null and reading gameObject throws.
				if (show != null) (target == null ? self : self.transform.Find(target).gameObject).SetActive(show.Value);
			});
		}
	}

	static bool? Shows(string clip)
	{
		string c = clip.ToLowerInvariant();
		// The endings are checked before the show markers and matched case-insensitively. This
		// order sends "Et_panel_Deactivate" to false even though it contains "activate", and
		// "deactivat" catches "StorePanelDeActivat".
		foreach (string end in new[] { "fadeoff", "disable", "deactivate", "deactivat", "reverse", "rev" })
			if (c.EndsWith(end)) return false;
		// The show markers are matched anywhere in the name, so "StoreForword 1", with its
		// trailing " 1", still shows.
		foreach (string part in new[] { "fadein", "activate", "forword" })
			if (c.Contains(part)) return true;
		return null;
	}

	static Sprite[] Sprites(string name, int n)
	{
		var s = new Sprite[n];
		// Names run from name0 to name(n−1).
		for (int i = 0; i < n; i++) s[i] = new Sprite { name = name + i };
		return s;
	}

	/// <summary>n distinct colours, one for each world or ball index.</summary>
	static List<Color> Colors(int n, float g)
	{
		var l = new List<Color>();
		// Red rises and blue falls with the index. For n = 8, index 0 gives (0, g, 1) and index 7
		// gives (0.875, g, 0.125).
		for (int i = 0; i < n; i++) l.Add(new Color(i / (float)n, g, 1 - i / (float)n));
		return l;
	}

	/// <summary>A value of a script's private nested enum, for its serialized field.</summary>
	static object EnumOf(Type owner, string enumName, string value)
	{
		// Only non-public nested types are searched. If none is found, Enum.Parse receives null
		// and throws ArgumentNullException; a value name that does not exist, matched
		// case-sensitively, throws ArgumentException.
		return Enum.Parse(owner.GetNestedType(enumName, System.Reflection.BindingFlags.NonPublic), value);
	}
}
