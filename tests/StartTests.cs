/*
 * Tests the scene flow. The splash, scene 0, fades and grows a progress bar before loading the
 * menu, scene 1. Scene buttons move between scenes, and a Persistent instance asked for early is
 * kept. The first Play loads the tutorial, scene 2, while later plays count down in scene 1. Press
 * adds a component to a new object named after its type, so a "press Type.Method" command has a
 * target in whatever scene is loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Game
{
	public StartTests()
	{
		// One test sets this static to 3, so each test starts it back at 0.
		GameController.bg = 0;
	}

	static bool Gravity() { return CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity; }

	/// <summary>Builds a button's target in the loaded scene and presses it.</summary>
	static void Press<T>(string method) where T : Component
	{
		new GameObject(typeof(T).Name).AddComponent<T>();
		Do("press " + typeof(T).Name + "." + method);
	}

	[Fact]
	public void TheGameOpensOnTheMenuWithTheSavedCoinsGemsWorldAndBall()
	{
		// World 3 and ball 2 are saved as selected, so the menu paints the camera with
		// cameraColor[3] and the ball material with ballColor[2].
		var saved = new Preferences { WorldSelected = 3, BallSelected = 2 };
		saved.SetUserEarnedCoins("250", "SALT_PLACEHOLDER");
		saved.SetUserEarnedGems("40", "SALT_PLACEHOLDER");
		PlayerPrefs.Save();

		Start("seed 1", "wait 3");

		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find(UI + "PlayPanel").activeSelf);
		Assert.Equal("250", TextOf(UI + "GamePlayHUD/CoinsText"));
		Assert.Equal("40", TextOf(UI + "GamePlayHUD/GemsText"));
		Assert.False(Find(UI + "GamePlayHUD/ScoreText").activeSelf);
		WorldEditor world = Find("Main Camera").GetComponent<WorldEditor>();
		Assert.Equal(world.cameraColor[3], world.GetComponent<Camera>().backgroundColor);
		Assert.Equal(world.ballColor[2], world.ballMaterial.color);
		// Without Play, the distance stays 0 even after two more seconds.
		Do("wait 2");
		Assert.Equal(0, BallSwipeController.distanceTraveled);
	}

	[Fact]
	public void TheSplashFadesThenLoadsTheGameWhileTheBarGrows()
	{
		Start("wait 1");
		Image overlay = Find("Splash/Overlay").GetComponent<Image>();
		RectTransform bar = Find("Splash/ProgressBar").GetComponent<RectTransform>();
		// After one second the black overlay is partly faded, with alpha between 0.06 and 0.9.
		Assert.InRange(overlay.color.a, 0.06f, 0.9f);

		var widths = new List<float>();
		// Frames run until scene 1 loads or three seconds of game time pass. Bar widths are
		// recorded only once the bar has grown, and by then the overlay is off. It grows by 50 on
		// each of three frames and then loads.
		while (Application.loadedLevel == 0 && Time.time < 3)
		{
			Host.Step();
			if (bar.sizeDelta.x > 0)
			{
				Assert.False(overlay.enabled);
				widths.Add(bar.sizeDelta.x);
			}
		}
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new float[] { 50, 100, 150 }, widths);
	}

	[Fact]
	public void SceneButtonsLoadTheGameOrTheSplash()
	{
		Start("wait 3");
		Press<GameController>("Home");
		Assert.Equal(0, Application.loadedLevel);
		// LoadLevel 3 loads the game scene, 1, and keeps 3 in bg.
		Press<GameController>("LoadLevel 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, GameController.bg);

		Press<SceneLoader>("LoadLevel 0");
		Assert.Equal(0, Application.loadedLevel);
		// The splash's fade to black, asked for on each frame, starts one load.
		for (int i = 0; i < 5; i++) Do("press LoadScene.EndScene");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AnInstanceAskedForBeforeItWakesIsKept()
	{
		Analytics asked = null;
		// Scene 3 creates Analytics and asks for the instance in the same callback. The step that
		// follows must not replace that first instance.
		Host.RegisterScene(3, "Early", () =>
		{
			new GameObject("Analytics").AddComponent<Analytics>();
			asked = Persistent<Analytics>.Instance;
		});
		Host.LoadScene(3);
		Host.Step();
		Assert.True(asked != null);
		Assert.Same(asked, Persistent<Analytics>.Instance);
	}

	[Fact]
	public void TheFirstPlayOpensTheTutorial()
	{
		// Without the "Tutorial" key, Play loads scene 2 with the tutorial's ball. The key is
		// still empty afterwards.
		Start("wait 3", "press GUIListener.PlayButtonListener", "wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(CameraTarget_tutorial.mainBall);
		Assert.Equal("", PlayerPrefs.GetString("Tutorial"));
	}

	[Fact]
	public void LaterPlaysCountDownThenStartTheRun()
	{
		TutorialUsed();
		// 2.3 s after Play, gravity is still off and the score hidden. By 2.6 s both are on, and
		// half a second later the ball has moved more than 5.
		Start("seed 1", "wait 3", "press GUIListener.PlayButtonListener", "wait 2.3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Gravity());
		Assert.False(Find(UI + "GamePlayHUD/ScoreText").activeSelf);

		Do("wait 0.3");
		Assert.True(Gravity());
		Assert.True(Find(UI + "GamePlayHUD/ScoreText").activeSelf);
		Assert.True(Find(UI + "GamePlayHUD/Pause").activeSelf);
		Do("wait 0.5");
		Assert.True(BallSwipeController.distanceTraveled > 5);
	}
}
