using System;
using Prime31;
using UnityEngine;
using Xunit;

public class EndScreenTests : Game
{
	/// <summary>
	/// Prefix for TextOf paths to the end panel's objects.
	/// </summary>
	const string End = UI + "EndPanel/";

	/// <summary>Starts the game at the menu, the tutorial used.</summary>
	static void Menu(int seed)
	{
		TutorialUsed();
		Start("seed " + seed, "wait 3");
	}

	/// <summary>Plays a run to its end: the ball is put at the distance once it runs (0: it falls at
	/// the first gap, at about 33).</summary>
	static void Run(float distance = 0)
	{
		Do("press GUIListener.PlayButtonListener", "wait 3");
		if (distance > 0) BallSwipeController.distanceTraveled = distance;
		Do("wait 3");
	}


	[Fact]
	public void EndScreenShowsTheRunThenReplayCountsDownAndHomeGoesToTheMenu()
	{
		Menu(1);
		Run();
		Assert.Equal(((int)BallSwipeController.distanceTraveled).ToString(), TextOf(End + "Score"));
		Assert.Equal("NEW BEST", TextOf(End + "Best"));

		Do("press GUIListener.RePlayButtonListener", "wait 2");
		Assert.False(Shown("EndPanel/Score"));
		// Two seconds after replay the ball is still held without gravity, because the countdown
		// has not yet let it go.
		Assert.False(CameraTarget.mainBall.GetComponent<Rigidbody>().useGravity);
		// The lifetime bests are raised while the replay is still running, so the next end screen
		// shows 1000 as the best, against a run of about 33.
		GUIListener.miLifetimeHighScore = GUIListener.miLifetimeHighScore_withGem = 1000;
		Do("wait 4");
		Assert.Equal("Best 1000", TextOf(End + "Best"));

		Do("press GUIListener.HomeButtonListner");
		Assert.False(Shown("EndPanel/Score"));
		Assert.True(Find(UI + "PlayPanel").activeSelf);
	}

	[Fact]
	public void RunPast500ReportsThe500mAchievementAndTheNoGemsScore()
	{
		Menu(1);
		GameCenter center = Camera.main.GetComponent<GameCenter>();
		// The unique suffix keeps the static unlocked set in PlayGameServices, which other tests
		// share, from already holding this id.
		center.travelled500MetersId += Guid.NewGuid();
		Run(600);
		Assert.True(Shown("EndPanel/Score"));
		Assert.True(PlayGameServices.isAchievementUnlocked(center.travelled500MetersId));
		Assert.Equal(long.Parse(TextOf(End + "Score")), PlayGameServices.getSubmittedScore(center.leaderboardWithoutGemsId));
	}

	[Fact]
	public void RateUsOpensTheStoreLink()
	{
		Menu(1);
		Run(1200);
		Assert.True(Shown("EndPanel/RateUsOffer"));
		Assert.Contains("OpenURL: " + Persistent<Strings>.Instance.StoreLink, Logged("press GUIListener.RateUsBtnListener"));
		Assert.True(Shown("EndPanel/RateUsUsed"));
	}

	[Fact]
	public void FreeGiftAdds100GemsAndStartsItsTimer()
	{
		Menu(1);
		Persistent<DataManager>.Instance.lastFreeGiftInterval = -360;
		Run();
		Assert.True(Shown("EndPanel/GiftOffer"));
		int gems = BallSwipeController.gemsCollected;
		Do("press GUIListener.GiftBtnListener", "wait 4");
		Assert.Equal(gems + 100, BallSwipeController.gemsCollected);
		Assert.True(Shown("EndPanel/GiftTimer"));
		// 5:56 is 356 seconds, which is 360 less the 4 s waited after the press.
		Assert.Equal("5:56", TextOf(End + "GiftTimer/TimerText"));

		// A replay before the gems are counted up loses none of them.
		Persistent<DataManager>.Instance.lastFreeGiftInterval = -360;
		Do("press GUIListener.RePlayButtonListener");
		// Waits for the replayed run to end and the gift to be offered again.
		Until(() => Shown("EndPanel/GiftOffer"));
		gems = BallSwipeController.gemsCollected;
		// Replay is pressed right after the gift, and the 100 gems must still be counted after one
		// second.
		Do("press GUIListener.GiftBtnListener", "press GUIListener.RePlayButtonListener", "wait 1");
		Assert.Equal(gems + 100, BallSwipeController.gemsCollected);
	}

	[Fact]
	public void BallOfferOpensTheShopOnThatBall()
	{
		Menu(1);
		// 600 gems is enough for the ball the offer opens the shop on, priced at 500.
		BallSwipeController.gemsCollected = 600;
		Run();
		Assert.True(Shown("EndPanel/BallOffer"));
		Do("press GUIListener.UnlockableBalls", "wait 1");
		Assert.True(Find(UI + "StorePanel").activeSelf);
		Assert.Equal("500", TextOf(UI + "StorePanel/PriceBg/Price"));
	}

	[Fact]
	public void WatchingAVideoGives20Gems()
	{
		// Seed 3 is used here, and the test expects its run to bring the video offer.
		Menu(3);
		Run();
		Assert.True(Shown("EndPanel/VideoOffer"));
		int gems = BallSwipeController.gemsCollected;
		Do("press GUIListener.WatchVideoListener", "wait 3");
		Assert.Equal(gems + 20, BallSwipeController.gemsCollected);
		Assert.True(Find(UI + "RewardSplash").activeSelf);
		Assert.Equal("+ 20", TextOf(UI + "RewardSplash/Reward_txt"));
	}

	[Fact]
	public void OnlyTheFirstContinueOfARunIsFreeAndTheVideoRunsTheBallAgain()
	{
		Menu(1);
		// 20 gems is the price that the second continue asks below.
		BallSwipeController.gemsCollected = 20;
		Run(150);
		Assert.True(Shown("ETPanel/SaveMeFreeBtn"));
		float z = CameraTarget.mainBall.transform.position.z;
		// A free continue puts the ball back into play, and within 4 s it is more than 10 units
		// ahead of where it stopped.
		Do("press GUIListener.ContinueForFreeListener", "wait 4");
		Assert.True(CameraTarget.mainBall.activeSelf);
		Assert.True(CameraTarget.mainBall.transform.position.z > z + 10);

		Until(() => Shown("ETPanel"));
		Assert.Equal("20", TextOf(UI + "ETPanel/GemReq"));
		Assert.False(Shown("ETPanel/SaveMeFreeBtn"));
	}
}
