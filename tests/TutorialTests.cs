/*
 * Drives the tutorial scene and its menus through scripted step strings, then checks ball
 * position, heading text, active panels, loaded level and saved preferences. Each test starts from
 * Start with a fixed seed, and most enter through OpenTutorial, which presses the menu play
 * button, so later steps assume the tutorial level is running. Some tests set static fields such
 * as GUIListener_tutorial.startNewGame or BallSwipeController.distanceTraveled before or between
 * steps, and those values decide what the scene shows next. Coins, high score and unlocked worlds
 * go through Preferences with the one Salt.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Game
{
	const string Salt = "SALT_PLACEHOLDER";
	/// <summary>
	/// The first six entries drive the loop in the first test, whose final "up" is sent separately;
	/// the replay test sends all seven in order.
	/// </summary>
	static readonly string[] Swipes = { "up", "left", "right", "up", "left", "right", "up" };

	/// <summary>Opens the tutorial as the game does: the first play from the menu.</summary>
	static void OpenTutorial(params string[] then)
	{
		// The play button is pressed only after the three-second wait.
		Start("seed 1", "wait 3", "press GUIListener.PlayButtonListener");
		Do(then);
	}

	static Vector3 Ball() { return CameraTarget_tutorial.mainBall.transform.position; }

	static void Press(string method) { Do("press GUIListener_tutorial." + method); }

	[Fact]
	public void TheBallWaitsForEachAskedSwipeThenTheRunStarts()
	{
		OpenTutorial("wait 3");
		// Before any swipe the ball holds at z 24 to 25, and a wrong swipe (left instead of up)
		// leaves it there.
		Assert.InRange(Ball().z, 24, 25);
		Assert.Equal("Swipe up", TextOf("Canvas/TutoHeading"));
		Do("swipe left", "wait 2");
		Assert.InRange(Ball().z, 24, 25);

		// Step i sends Swipes[i] and expects the ball within one unit below stops[i], in lane
		// lanes[i], with heading hints[i]; for i = 1 the swipe is "left", z lands in 70..71, x is
		// -4 and the heading reads "Swipe right".
		float[] stops = { 53, 71, 88, 110, 125, 148 };
		float[] lanes = { 0, -4, 0, 0, -4, 0 };
		string[] hints = { "Swipe left", "Swipe right", "Swipe up", "Swipe Left or Right", "Avoid staying long", "Switch fast" };
		for (int i = 0; i < stops.Length; i++)
		{
			Do("swipe " + Swipes[i], "wait 2.5");
			Assert.InRange(Ball().z, stops[i] - 1, stops[i]);
			Assert.Equal(lanes[i], Ball().x);
			Assert.Equal(hints[i], TextOf("Canvas/TutoHeading"));
		}
		Do("swipe up", "wait 2.5");
		Assert.Equal("Well done !!", TextOf("Canvas/TutoHeading"));

		Do("wait 1");
		Assert.True(Find("Canvas/LoadingScreenSplash").activeSelf);
		// Level 2 shows the loading splash first; two seconds later level 1 is loaded, the
		// tutorial flag is saved as "True", PlayPanel stays hidden and the main ball moves on its
		// own.
		Assert.Equal(2, Application.loadedLevel);
		Do("wait 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("True", PlayerPrefs.GetString("Tutorial"));
		Assert.False(Find(UI + "PlayPanel").activeSelf);
		Do("wait 3");
		Assert.True(BallSwipeController.distanceTraveled > 5);
	}

	[Fact]
	public void AReplayedTutorialEndsOnTheMenu()
	{
		TutorialUsed();
		Start("seed 1", "wait 3", "press GUIListener.TutorialButtonListener", "wait 3");
		foreach (string s in Swipes) Do("swipe " + s, "wait 2.5");
		Do("wait 3");
		// A replay also returns to level 1, but the menu panel shows and distanceTraveled stays 0,
		// unlike the first play.
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find(UI + "PlayPanel").activeSelf);
		Do("wait 3");
		Assert.Equal(0, BallSwipeController.distanceTraveled);
	}

	[Fact]
	public void TheHudFollowsTheBallPausesResumesAndGoesHome()
	{
		OpenTutorial("wait 2");
		Assert.True(BallSwipeController_tutorial.distanceTraveled > 5);
		// The score text is the distance cut to an int, so 12.8 would read "12".
		Assert.Equal(((int)BallSwipeController_tutorial.distanceTraveled).ToString(), TextOf("Canvas/HeadsUpDisplay/ScoreText"));

		Do("key escape");
		float z = Ball().z;
		Do("wait 1");
		Assert.True(Find("Canvas/PausePanel").activeSelf);
		// After escape the z value is unchanged a second later, so the ball is held while paused.
		Assert.Equal(z, Ball().z);
		Press("PauseBtnListener");
		Assert.False(Find("Canvas/PausePanel").activeSelf);
		Do("wait 3");
		Assert.InRange(Ball().z, 24, 25);
		Press("PauseBtnListener");
		Assert.True(Find("Canvas/PausePanel").activeSelf);
		// A second press of the same listener pauses again with timeScale 0, so PauseBtnListener
		// toggles.
		Assert.Equal(0, Time.timeScale);

		Press("HomeButtonListener");
		Do("wait 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find(UI + "PlayPanel").activeSelf);
		Do("press GUIListener.TutorialButtonListener", "wait 1");
		Press("PlayButtonListener");
		Do("wait 2");
		Assert.InRange(Ball().z, 20, 25);
	}

	[Fact]
	public void TheTutorialMenuSwitchesSoundVibrationAndLanguage()
	{
		// With this false the tutorial opens on its own PlayPanel with the ball at rest, as the
		// next test checks.
		GUIListener_tutorial.startNewGame = false;
		OpenTutorial("wait 1");
		Press("SettingButtonListener");
		Assert.False(Find("Canvas/PlayPanel").activeSelf);
		Assert.Equal("SOUND OFF", TextOf("Canvas/SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("VIBRATIONS OFF", TextOf("Canvas/SettingPanel/VibrationBtn/VibrationText"));
		// One press each turns the labels from OFF to ON while both prefs are stored as "False".
		Press("SoundBtnListener SoundText");
		Press("VibrationBtnListener VibrationText");
		Assert.Equal("SOUND ON", TextOf("Canvas/SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("False", PlayerPrefs.GetString("Sound"));
		Assert.Equal("False", PlayerPrefs.GetString("Vibration"));
		Press("SettingBackBtnListener");
		Assert.False(Find("Canvas/SettingPanel").activeSelf);

		Press("LanguageListener");
		// Language 2 is stored as "2", and the setting labels change language once the panel is
		// opened again.
		Press("LanguageBtnListener 2");
		Assert.Equal("LANGUE", TextOf("Canvas/Language/LanguageHeading"));
		Assert.Equal("2", PlayerPrefs.GetString("Language"));
		Press("LanguageBackListener");
		Assert.True(Find("Canvas/PlayPanel").activeSelf);
		Press("SettingButtonListener");
		Assert.Equal("SON MARCHE", TextOf("Canvas/SettingPanel/SoundBtn/SoundText"));
		Assert.Equal("VIBRATION MARCHE", TextOf("Canvas/SettingPanel/VibrationBtn/VibrationText"));
	}

	[Fact]
	public void TheTutorialOpenedFromHomeWaitsOnItsMenuUntilPlay()
	{
		GUIListener_tutorial.startNewGame = false;
		OpenTutorial("wait 3");
		Assert.True(Find("Canvas/PlayPanel").activeSelf);
		Assert.Equal(0, BallSwipeController_tutorial.distanceTraveled);
		Press("PlayButtonListener");
		Do("wait 3");
		Assert.False(Find("Canvas/PlayPanel").activeSelf);
		Assert.InRange(Ball().z, 24, 25);
	}

	[Fact]
	public void AWorldIsBoughtOnlyWithItsPriceInCoins()
	{
		OpenTutorial("wait 1");
		Press("ShopButtonListener");
		Press("ShopWorldBtnClicked");
		Assert.Equal("Selected", TextOf("Canvas/StorePanel/WorldsTab/World0/Cost"));
		Assert.Equal("1000", TextOf("Canvas/StorePanel/WorldsTab/World2/Cost"));

		// At 999 coins, one short of the 1000 price, the buy opens GemsTab and the unlocked string
		// stays as it was.
		new Preferences().SetUserEarnedCoins("999", Salt);
		Press("WorldBuyBtnListener 2");
		Assert.True(Find("Canvas/StorePanel/GemsTab").activeSelf);
		Assert.False(Find("Canvas/StorePanel/WorldsTab").activeSelf);
		Assert.Equal("1000000000000000", new Preferences().GetUserUnlockedWorld(Salt));

		// At exactly 1000 the buy sets the character at index 2 to 1, selects world 2 and moves
		// "Selected" from World0 to World2.
		new Preferences().SetUserEarnedCoins("1000", Salt);
		Press("ShopWorldBtnClicked");
		Press("WorldBuyBtnListener 2");
		Assert.Equal("1010000000000000", new Preferences().GetUserUnlockedWorld(Salt));
		Assert.Equal("2", PlayerPrefs.GetString("WorldSelected"));
		Assert.Equal("Selected", TextOf("Canvas/StorePanel/WorldsTab/World2/Cost"));
		Assert.Equal("", TextOf("Canvas/StorePanel/WorldsTab/World0/Cost"));
		Assert.Equal("1000", TextOf("Canvas/StorePanel/WorldsTab/World1/Cost"));
	}

	[Fact]
	public void TheEndScreenShowsANewBestOrTheOldOne()
	{
		OpenTutorial("wait 1");
		// 40.7 shows as "40", marks NewBest and saves "40"; the later run at 20 keeps "40" on
		// screen with NewBest hidden.
		BallSwipeController.distanceTraveled = 40.7f;
		Press("StoreBtnListener_endGame");
		Press("ShopBackBtnListener");
		Assert.True(Find("Canvas/EndPanel").activeSelf);
		Assert.False(Find("Canvas/StorePanel").activeSelf);
		Assert.Equal("40", TextOf("Canvas/EndPanel/Score"));
		Assert.True(Find("Canvas/EndPanel/NewBest").activeSelf);
		Assert.Equal("40", new Preferences().GetHighScore(Salt));

		BallSwipeController.distanceTraveled = 20;
		Press("StoreBtnListener_endGame");
		Press("ShopBackBtnListener");
		Assert.Equal("40", TextOf("Canvas/EndPanel/Score"));
		Assert.False(Find("Canvas/EndPanel/NewBest").activeSelf);

		// Home from the end screen: the shop then goes back to the menu.
		Press("HomeButtonListner");
		// Once home has been pressed from the end screen, backing out of the shop lands on
		// PlayPanel, not EndPanel.
		Press("ShopButtonListener");
		Press("ShopBackBtnListener");
		Do("wait 1");
		Assert.False(Find("Canvas/EndPanel").activeSelf);
		Assert.True(Find("Canvas/PlayPanel").activeSelf);
	}
}
