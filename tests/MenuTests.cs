/*
 * Tests the main menu scene. Menu saves gems and unlock strings through Preferences, restarts the
 * host at scene 0 and waits for the menu. Each test then presses listener methods by name and
 * checks which panels under the canvas are shown and what their texts read. Tests that quit and
 * call Start again check that settings come back from the PlayerPrefs file. Drag feeds raw touch
 * phases to the host and captures the console, so the last two tests can check the swipe-logging
 * components they build directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// This runs after Game's constructor has emptied the prefs file, so Play goes straight to a
	/// run. Without the "Tutorial" key it loads the tutorial scene instead, as StartTests shows.
	/// </summary>
	public MenuTests() { TutorialUsed(); }

	/// <summary>Saves the gems and the unlocked balls and worlds, then opens the menu.</summary>
	static void Menu(int gems = 0, string unlocked = "1000000000000000")
	{
		Host.Reset(); // the scene before saves what it holds as it goes
		// One string serves both ball and world unlocks. Each character is one item and '1' means
		// owned, so the default "1000000000000000" owns only the first of sixteen; buying world 3
		// later turns it into "1001000000000000".
		var saved = new Preferences();
		saved.SetUserEarnedGems(gems.ToString(), "SALT_PLACEHOLDER");
		saved.SetBallUnlockStatus(unlocked, "SALT_PLACEHOLDER");
		saved.SetWorldUnlockStatus(unlocked, "SALT_PLACEHOLDER");
		PlayerPrefs.Save();
		// These statics are cleared so the restart opens on the menu with nothing travelled.
		// Language type 0 gives the English labels that most assertions compare against.
		GUIListener.startNewGame = false;
		BallSwipeController.distanceTraveled = 0;
		LanguagePrefs.gs_iLanguageType = 0;
		// "seed 1" fixes the level layout. Three seconds is enough for the splash to hand over to
		// scene 1, the menu.
		Start("seed 1", "wait 3");
	}

	/// <summary>
	/// The label reads "Selected" for the current item, "Select" for one owned but not in use, or a
	/// gem cost for one not yet bought.
	/// </summary>
	static string Price() { return TextOf(UI + "StorePanel/PriceBg/Price"); }
	/// <summary>
	/// Forward progress of the ball the camera follows.
	/// </summary>
	static float BallZ() { return CameraTarget.mainBall.transform.position.z; }

	[Fact]
	public void PauseFreezesTheBallUntilTheCountdownEnds()
	{
		Menu();
		Do("press GUIListener.PlayButtonListener", "press GUIListener.PauseBtnListener");
		Assert.False(Shown("PausePanel")); // no pause during the countdown
		// Three seconds lets the countdown finish, so this second press really pauses.
		Do("wait 3", "press GUIListener.PauseBtnListener");
		float z = BallZ();
		Assert.True(Shown("PausePanel"));
		// Unpausing starts the countdown again. The ball holds its z for the next two seconds and
		// has moved more than 3 units one second later.
		Do("wait 1", "press GUIListener.PauseBtnListener");
		Assert.False(Shown("PausePanel"));
		Do("wait 2");
		Assert.Equal(z, BallZ());
		Do("wait 1");
		Assert.True(BallZ() > z + 3);
		// During a run, Escape opens the same pause panel as the pause button.
		Do("key escape");
		Assert.True(Shown("PausePanel"));
	}

	[Fact]
	public void EscapeClosesTheMessageBoxThenGoesBackFromEachPanel()
	{
		Menu();
		// Each panel hides the play panel, and a single Escape brings it back. In the shop, trying
		// to buy ball 2 with no gems raises the message box, and the first Escape only closes that
		// box, leaving the store open.
		foreach (string open in new[] { "SettingButtonListener", "LanguageListener", "ShopButtonListener" })
		{
			Do("press GUIListener." + open);
			Assert.False(Shown("PlayPanel"));
			if (open == "ShopButtonListener")
			{
				Do("press StoreClickHandler.SelectThisBall 2", "wait 1", "press GUIListener.ShopBuyBtnListener");
				Assert.True(Shown("Msg_panel"));
				Do("key escape");
				Assert.False(Shown("Msg_panel"));
				Assert.True(Shown("StorePanel"));
			}
			Do("key escape");
			Assert.True(Shown("PlayPanel"));
			Assert.False(Shown("SettingPanel") || Shown("Language") || Shown("StorePanel"));
		}
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuitAndYesSaves()
	{
		Menu();
		// The gems are set on the static after the menu has loaded. Yes on the quit prompt must
		// save them for the restarted menu to show 77.
		BallSwipeController.gemsCollected = 77;
		Do("key escape");
		Assert.True(Shown("Confirm_panel"));
		Assert.Equal("QUIT ?", TextOf(UI + "Confirm_panel/Heading"));
		Do("press GUIListener.ConfirmYesListener");
		Assert.True(Host.Quitted);
		Start("wait 3");
		Assert.Equal("77", TextOf(UI + "GamePlayHUD/GemsText"));
	}

	[Fact]
	public void SoundAndVibrationSwitchesAreKept()
	{
		Menu();
		// By default sound is on and vibration off. Each press toggles the label of the text
		// object whose name is passed, and the assertions match the labels exactly as written.
		Do("press GUIListener.SettingButtonListener");
		Assert.Equal("SOUND ON", TextOf(UI + "SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("VIBRATIONS OFF", TextOf(UI + "SettingPanel/VibrationBtn/VibrationText"));
		Do("press GUIListener.SoundBtnListener SoundText", "press GUIListener.VibrationBtnListener VibrationText");
		Assert.Equal("SOUND OFF", TextOf(UI + "SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("VIBRATION ON", TextOf(UI + "SettingPanel/VibrationBtn/VibrationText"));
		// Quitting lets the next Start read both switches back from the prefs file. The silent
		// audio source on the canvas confirms that the sound setting took effect, not just its
		// label.
		Do("quit");

		Start("wait 3", "press GUIListener.SettingButtonListener");
		Assert.Equal("SOUND OFF", TextOf(UI + "SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("VIBRATION ON", TextOf(UI + "SettingPanel/VibrationBtn/VibrationText"));
		Assert.False(Find("Canvas(Clone)/UI").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheChosenLanguageRelabelsTheMenuAndIsKept()
	{
		Menu();
		// Language button 2 relabels the menu in French, the settings panel included.
		Do("press GUIListener.LanguageListener", "press GUIListener.LanguageBtnListener 2");
		Assert.Equal("LANGUE", TextOf(UI + "Language/LanguageHeading"));
		Do("press GUIListener.LanguageBackListener", "press GUIListener.SettingButtonListener");
		Assert.Equal("SON MARCHE", TextOf(UI + "SettingPanel/SoundBtn/SoundText"));
		Do("quit");

		// The static is set back to 0 before the restart, so "JOUER" can only come from the saved
		// choice.
		LanguagePrefs.gs_iLanguageType = 0;
		Start("wait 3");
		Assert.Equal("JOUER", TextOf(UI + "PlayPanel/PlayBtn/PlayText"));
		Do("press GUIListener.LanguageListener", "press GUIListener.LanguageBtnListener 10");
		Assert.Equal("IAITH", TextOf(UI + "Language/LanguageHeading"));
		// Switching to button 1 and then toggling sound shows that a toggled label is localised as
		// well, not only the one drawn on opening.
		Do("press GUIListener.LanguageBtnListener 1", "press GUIListener.LanguageBackListener", "press GUIListener.SettingButtonListener",
			"press GUIListener.SoundBtnListener SoundText");
		Assert.Equal("GELUID UIT", TextOf(UI + "SettingPanel/SoundBtn/SoundText"));
	}

	[Fact]
	public void BuyingABallAndAWorldSelectsThemAndRecolours()
	{
		// With 2000 gems, ball 2 at 500 and world 3 at 1000 can both be bought, leaving 500. Each
		// purchase also selects the item, so the ball takes ballColor[2], and buying the world
		// changes the camera background and fog but leaves the ball colour alone.
		Menu(2000);
		WorldEditor world = Find("Main Camera").GetComponent<WorldEditor>();
		Do("press GUIListener.ShopButtonListener", "wait 0.5");
		// When the shop opens, the current ball, ball 0, is the one shown.
		Assert.Equal("Selected", Price());
		Do("press StoreClickHandler.SelectThisBall 2", "wait 1");
		Assert.Equal("500", Price());
		Assert.True(Shown("StorePanel/PriceBg/CoinImg"));
		Do("press GUIListener.ShopBuyBtnListener");
		Assert.Equal(1500, BallSwipeController.gemsCollected);
		Assert.Equal("Selected", Price());
		Assert.Equal(world.ballColor[2], world.ballMaterial.color);
		Do("press StoreClickHandler.SelectThisBall 0", "wait 1");
		// Ball 0 is still owned but no longer in use after ball 2 was bought.
		Assert.Equal("Select", Price());

		Do("press GUIListener.ShopWorldBtnClicked", "press StoreClickHandler.SelectThisWorld 3", "wait 1");
		Assert.Equal("1000", Price());
		Do("press GUIListener.ShopBuyBtnListener");
		Assert.Equal(500, BallSwipeController.gemsCollected);
		Assert.Equal("1001000000000000", GUIListener.mstrWorldUnlockStatus);
		Assert.Equal(world.cameraColor[3], Find("Main Camera").GetComponent<Camera>().backgroundColor);
		Assert.Equal(world.fogColor[3], RenderSettings.fogColor);
		Assert.Equal(world.ballColor[2], world.ballMaterial.color);
	}

	[Fact]
	public void TooFewGemsShowTheMessageAndTheBadgeFollowsTheGems()
	{
		// 400 gems is short of ball 2's 500, so the purchase is refused, nothing is spent and the
		// ball unlocks stay the same. With the same unlocks, the shop badge is hidden at 400 gems
		// and shown at 1000.
		Menu(400, "1100000000000000");
		Assert.False(Shown("PlayPanel/ShopBtn/ShopBadge"));
		Do("press GUIListener.ShopButtonListener", "press StoreClickHandler.SelectThisBall 2", "wait 1", "press GUIListener.ShopBuyBtnListener");
		Assert.Equal("Not Enough coins", TextOf(UI + "Msg_panel/Message"));
		Assert.Equal(400, BallSwipeController.gemsCollected);
		Assert.Equal("1100000000000000", GUIListener.mstrBallUnlockStatus);

		Menu(1000, "1100000000000000");
		Assert.True(Shown("PlayPanel/ShopBtn/ShopBadge"));
	}

	[Fact]
	public void TheBallOfferOpensTheShopAndGoesOnceTheBallIsBought()
	{
		// 600 gems with balls 0 and 1 owned. An unsteered run ends inside six seconds, and the end
		// panel offers Ball2. Its store button opens the shop on ball 2 at 500, and once that ball
		// is bought the offer is gone on return.
		Menu(600, "1100000000000000");
		Do("press GUIListener.PlayButtonListener", "wait 6");
		Assert.True(Shown("EndPanel/BallOffer"));
		Assert.Equal("Ball2", Find(UI + "EndPanel/BallOffer/BallImg").GetComponent<Image>().sprite.name);
		Do("press GUIListener.StoreBtnListener_endGame", "wait 1");
		Assert.Equal("500", Price());
		Do("press GUIListener.ShopBuyBtnListener", "press GUIListener.ShopBackBtnListener");
		Assert.True(Shown("EndPanel"));
		Assert.False(Shown("EndPanel/BallOffer"));
	}

	/// <summary>A press at (500, 500) moved by d, then by 2d, and let go; returns what was logged.</summary>
	static string Drag(float dx, float dy)
	{
		// The last Moved and the Ended touch share the same point, so the total displacement is
		// 2d. The four frames give the components time to react and log.
		var start = new Vector2(500, 500);
		return Logged(() =>
		{
			Host.Touch(start, TouchPhase.Began);
			Host.Touch(start + new Vector2(dx, dy), TouchPhase.Moved);
			Host.Touch(start + new Vector2(dx * 2, dy * 2), TouchPhase.Moved);
			Host.Touch(start + new Vector2(dx * 2, dy * 2), TouchPhase.Ended);
			for (int i = 0; i < 4; i++) Host.Step();
		});
	}

	[Fact]
	public void SmallComponentsLogWhatTheySee()
	{
		// These objects are built straight into the reset host with no scene loaded, so only the
		// listed components run.
		Scenes.Obj("Line", null, typeof(LineRenderer), typeof(ScreenLineRenderer));
		GameObject canvas = Scenes.Obj("KeyBoardCanvas", null);
		// createButton builds a button under the given canvas, and a click on that button logs
		// "clicked".
		Scenes.Obj("Builder", null, typeof(createButton)).GetComponent<createButton>().keyBoardCanvas = canvas;
		GameObject hits = Scenes.Obj("Hits", null, typeof(CollisionAndResetSystem));
		// Only this object carries the "Cube" tag. The canvas sent at 285 is an untagged collision
		// partner.
		GameObject cube = new GameObject("Cube") { tag = "Cube" };
		Host.Step();

		// A drag of 60,10 moves 120,20 in total, which is mainly horizontal and to the right.
		Assert.Equal("Right Swipe\n", Drag(60, 10));
		Assert.Equal("clicked\n", Logged(() => canvas.transform.GetChild(0).GetComponent<Button>().onClick.Invoke()));
		// The expected string covers all three sends together, so any change to what either
		// handler logs shows up here.
		Assert.Equal("hit1\nhit\nhit1\nhit\n", Logged(() =>
		{
			Host.Send(hits, "OnCollisionEnter2D", new Collision2D { gameObject = cube });
			Host.Send(hits, "OnCollisionEnter2D", new Collision2D { gameObject = canvas });
			Host.Send(hits, "OnTriggerEnter2D", cube.AddComponent<Collider2D>());
		}));
	}

	[Fact]
	public void ALineLogsOneDirectionAPressOnceItPasses50Pixels()
	{
		// The line component logs only once the press is more than 50 pixels from where it began,
		// and the larger axis picks the direction.
		Scenes.Obj("Line", null, typeof(LineRenderer), typeof(ScreenLineRenderer));
		Host.Step();
		// A total of 0,50 is exactly 50, so nothing is logged.
		Assert.Equal("", Drag(0, 25));
		// The first move of -40,30 is also exactly 50. The second, -80,60, passes the limit, and
		// horizontal wins.
		Assert.Equal("Left Swipe\n", Drag(-40, 30));
		// For a total of 60,60 the axes tie, and the vertical direction is logged.
		Assert.Equal("Upward Swipe\n", Drag(30, 30));
		// A total of 20,-60 is mostly vertical and downward.
		Assert.Equal("Downward Swipe\n", Drag(10, -30));
	}
}
