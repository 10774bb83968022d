// Runs in the GamePlay scene: the ball on the level, swipes, the endless level, continuing a run
// and the level pieces.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Game
{
	public RunTests() { TutorialUsed(); }

	/// <summary>
	/// The ball the camera follows, read fresh on each use because the scene may replace or destroy
	/// it.
	/// </summary>
	static GameObject Ball { get { return CameraTarget.mainBall; } }
	static Vector3 At { get { return Ball.transform.position; } }

	/// <summary>Plays from the menu with the given gems; the ball rolls when the countdown ends.</summary>
	static void Run(int gems = 0)
	{
		Start("seed 1", "wait 3");
		// The gems are set after the menu has loaded and before Play, so the run starts with
		// exactly this many. The continue tests need at least the 10 a continue costs.
		BallSwipeController.gemsCollected = gems;
		// StartTests sees gravity still off 2.3 s after Play and on by 2.6 s. After 2.5 s the ball
		// is therefore on the point of rolling.
		Do("press GUIListener.PlayButtonListener", "wait 2.5");
	}

	/// <summary>Sets the run's distance 2 further each frame, from the start up to 600 or until done.</summary>
	static void Travel(int from, Func<bool> done)
	{
		// The distance is written directly and the ball is never moved, so only code that reads
		// distanceTraveled, such as the level generator, reacts. Going from 0 to 600 takes 301
		// frames.
		for (int d = from; d <= 600 && !done(); d += 2)
		{
			BallSwipeController.distanceTraveled = d;
			Host.Step();
		}
	}

	/// <summary>
	/// Stops once the ball has been deactivated (it died) or has gone far enough, capped by Until's
	/// 900 frames.
	/// </summary>
	static void To(float z) { Until(() => !Ball.activeSelf || BallSwipeController.distanceTraveled >= z); }

	/// <summary>Jumps the gaps of seed 1's middle lane to the platform at 104..117.</summary>
	static void RunPast100()
	{
		// Each swipe up comes just before a gap of seed 1's middle lane. Without these jumps the
		// ball falls in near z 33, as the first test shows.
		foreach (float z in new[] { 24f, 48, 70, 92 }) { To(z); Do("swipe up"); }
	}

	/// <summary>An unused piece of the generator's pools, put at the place.</summary>
	static Transform Pooled(string name, Vector3 at, Vector3 size)
	{
		// Takes the last clone of that name that is inactive or behind the start of the level, so
		// pieces still laid out ahead are left alone.
		Transform t = Host.Objects().Last(g => g.name == name + "(Clone)" && (!g.activeSelf || g.transform.position.z < 0)).transform;
		t.gameObject.SetActive(true);
		t.position = at;
		t.localScale = size;
		return t;
	}

	static GameObject Piece(string tag, float z, params Type[] parts)
	{
		var go = new GameObject(tag) { tag = tag };
		foreach (Type t in parts) go.AddComponent(t);
		// x 4 is the right-hand lane, as the lanes are -4, 0 and 4, and y 0.5 is the height of a
		// ball rolling on a platform.
		go.transform.position = new Vector3(4, 0.5f, z);
		go.AddComponent<BoxCollider>();
		return go;
	}

	[Fact]
	public void BallLandsRunsAndFallsIntoAGap()
	{
		Run();
		Do("wait 0.5");
		Assert.InRange(At.y, 0.45f, 0.55f);
		Assert.InRange(At.z, 8, 12);
		// A tap on the ground lends nothing to a swipe begun over the gap: the ball does not jump.
		Host.Touch(Vector2.zero, TouchPhase.Began);
		Host.Touch(Vector2.zero, TouchPhase.Ended);
		// Waits until the ball starts sinking below the platform height of 0.5, meaning it is over
		// the gap. A swipe up then no longer makes it jump.
		Until(() => At.y < 0.49f);
		Do("swipe up");
		To(40);
		Assert.False(Ball.activeSelf);
		// The ball dies between z 30 and 37, and the end score of 33 is that distance. With 0 gems
		// there is no continue panel.
		Assert.InRange(At.z, 30, 37);
		Do("wait 1.5");
		Assert.True(Shown("EndPanel"));
		Assert.False(Shown("ETPanel"));
		Assert.Equal("33", TextOf(UI + "EndPanel/Score"));
	}

	[Fact]
	public void SwipesSwitchLanesJumpSteerAndCollect()
	{
		Run();
		// Lanes stop at -4 and 4, so an extra swipe toward an edge leaves x unchanged. The 0.3 s
		// waits let each lane change finish before the next swipe.
		Do("swipe left", "wait 0.3");
		Assert.Equal(-4, At.x);
		Do("swipe left");
		Assert.Equal(-4, At.x);
		Do("swipe right", "wait 0.3", "swipe right", "wait 0.3");
		Assert.Equal(4, At.x);
		// The coin sits 0.8 ahead of the ball at ball height. The gem sits at x 2, y 3 and 9
		// ahead, where the jump swiped at 397 carries the ball as it slides from lane 4 to lane 0.
		Pooled("Coin", At + new Vector3(0, -0.5f, 0.8f), Vector3.one * 0.5f);
		Pooled("Gem", new Vector3(2, 3, At.z + 9), Vector3.one * 0.8f);
		Do("swipe right");
		Assert.Equal(4, At.x);
		float z = At.z;
		Do("swipe up", "swipe left", "wait 0.75");
		Assert.Equal(0, At.x);
		Assert.InRange(At.y, 0.45f, 0.55f);
		// A jump carries the ball 14 to 19 units in 0.75 s before it is back at rolling height.
		Assert.InRange(At.z, z + 14, z + 19);
		z = At.z;
		Do("swipe up", "wait 0.1");
		Assert.True(At.y > 1);
		// A swipe down in the air brings the ball back to rolling height within 0.05 s.
		Do("swipe down", "wait 0.05");
		Assert.InRange(At.y, 0.45f, 0.55f);
		Assert.InRange(At.z, z + 2, z + 6);
		Assert.Equal(1, BallSwipeController.coinsCollected);
		Assert.Equal(1, BallSwipeController.gemsCollected);
		Assert.Equal("1", TextOf(UI + "GamePlayHUD/GemsText"));
	}

	[Fact]
	public void TheLevelIsRecycledAheadWithObstaclesCoinsAndGems()
	{
		// No Play is pressed, so Travel alone drives the generator to distance 600.
		Start("seed 1", "wait 3");
		Travel(0, () => false);
		// Active root objects with colliders are the placed level pieces, pooled clones included.
		var level = Host.Objects().Where(g => g.activeSelf && g.GetComponent<Collider>() != null && g.transform.parent == null).ToList();
		foreach (float lane in new[] { -4f, 0, 4 })
		{
			var floor = level.Where(g => g.tag == "platform" && g.transform.position.x == lane).Select(g => g.transform).ToList();
			// Each lane's floor reaches past 640, at least 40 ahead of the distance. Every plain
			// platform lies beyond 530, so the ones passed earlier have been moved ahead.
			Assert.True(floor.Max(t => t.position.z + t.localScale.z / 2) > 640);
			Assert.All(floor.Where(t => t.name == "Platform(Clone)"), t => Assert.True(t.position.z > 530));
		}
		Assert.Contains(level, g => g.tag == "obstacle" && g.transform.position.z > 590);
		Assert.Contains(level, g => g.name == "ShrinkingPlatform(Clone)" && g.transform.position.z > 550);
		Assert.Contains(level, g => g.name == "RedPlatform(Clone)" && g.transform.position.z > 550);
		Assert.Contains(level, g => g.tag == "gems" && g.transform.position.z > 500);
		Transform coin = level.First(g => g.tag == "coins" && g.transform.position.z > 590).transform;
		float angle = coin.eulerAngles.y;
		Do("wait 0.1");
		// Coins turn 12° in 0.1 s. Adding 360 before the modulo handles wraparound: 350° to 2°
		// gives (2 − 350 + 360) % 360 = 12.
		Assert.Equal(12, (coin.eulerAngles.y - angle + 360) % 360, 1);
	}

	[Fact]
	public void ShrinkingAndFallingPlatformsGiveWayOnContact()
	{
		Run();
		// Both platforms are centred on the middle lane at a depth of 8: the shrinking one spans z
		// 4..12 under the ball, and the red one spans z 16..24.
		Transform shrinking = Pooled("ShrinkingPlatform", new Vector3(0, -0.5f, 8), new Vector3(2, 1, 8));
		Transform red = Pooled("RedPlatform", new Vector3(0, -0.5f, 20), new Vector3(2, 1, 8));
		To(3);
		Assert.Equal(8, shrinking.localScale.z);
		Do("wait 0.4");
		// Contact starts the shrinking, and within 0.4 s the depth is below 7.
		Assert.InRange(shrinking.localScale.z, 0.1f, 7);
		To(20);
		// At distance 20 the red platform has tilted but not yet dropped. Half a second after the
		// ball passes z 26 it has fallen below -1.5.
		Assert.Equal(-0.5f, red.position.y);
		Assert.NotEqual(Quaternion.identity, red.rotation);
		To(26);
		Do("wait 0.5");
		Assert.True(red.position.y < -1.5f);

		// The generator takes the fallen platform again and places it ahead: it waits for the ball.
		Travel(30, () => red.position.z >= 100);
		// Its height stays the same for half a second after being placed ahead, so the fall only
		// starts on new contact.
		float y = red.position.y;
		Assert.True(red.gameObject.activeSelf && red.position.z > 100);
		Do("wait 0.5");
		Assert.Equal(y, red.position.y);
	}

	[Fact]
	public void ContinueChargesGemsLaysARunwayAndTheBallRunsOn()
	{
		Run(25);
		RunPast100();
		To(105);
		// The wall stops the ball in the middle lane at z 108 to 110, on the platform that ends at
		// 117.
		Transform wall = Pooled("DeadEnd", new Vector3(0, 1, 110), new Vector3(2, 2, 0.5f));
		To(115);
		Assert.False(Ball.activeSelf);
		Assert.InRange(At.z, 108, 110);
		Do("wait 1.5");
		Assert.True(Shown("ETPanel"));
		// A continue costs 10 gems, taking the 25 down to 15. The wall is moved back to z 0, and a
		// 50-long platform is laid on the middle lane.
		Assert.Equal("10", TextOf(UI + "ETPanel/GemReq"));
		Do("press GUIListener.ContinuePlayButtonListener");
		Assert.Equal(15, BallSwipeController.gemsCollected);
		Assert.False(Shown("ETPanel"));
		Assert.Equal(0, wall.position.z);
		Assert.Contains(Host.Objects(), g => g.tag == "platform" && g.transform.localScale.z == 50 && g.transform.position.x == 0);
		// Another countdown runs before the ball comes back in the middle lane. One second later
		// it is rolling between z 125 and 150.
		Do("wait 2.6");
		Assert.True(Ball.activeSelf);
		Assert.Equal(0, At.x);
		Do("wait 1");
		Assert.True(Ball.activeSelf);
		Assert.InRange(At.z, 125, 150);
		Assert.InRange(At.y, 0.45f, 0.55f);
	}

	[Fact]
	public void UnansweredContinueTimesOutToTheEndScreen()
	{
		Run(25);
		RunPast100();
		// With no wall, the ball runs off the platform at 117 and dies before z 125.
		To(125);
		Assert.False(Ball.activeSelf);
		Until(() => Shown("ETPanel"));
		// The continue panel stays for more than 2.9 s and is gone by 3.1 s. The end panel
		// replaces it, and no gems are charged.
		Do("wait 2.9");
		Assert.True(Shown("ETPanel"));
		Do("wait 0.2");
		Assert.False(Shown("ETPanel"));
		Assert.True(Shown("EndPanel"));
		Assert.Equal(25, BallSwipeController.gemsCollected);
	}

	[Fact]
	public void TooFewGemsSkipTheContinuePanel()
	{
		// 9 gems is one short of the continue cost, so the end panel comes straight away.
		Run(9);
		RunPast100();
		To(125);
		Do("wait 1.5");
		Assert.False(Shown("ETPanel"));
		Assert.True(Shown("EndPanel"));
	}

	[Fact]
	public void TeleporterBoostsTheBallAndDropsItOnTheMiddleLane()
	{
		Run();
		// Both pieces are on the right lane, which the ball moves onto with the swipe at 519.
		GameObject portal = Piece("portal", 10, typeof(Portal));
		GameObject teleporter = Piece("teleport", 22, typeof(Teleporter), typeof(RotateTeleporter));
		Do("swipe right");
		Until(() => At.z >= 9);
		Do("wait 1.4");
		Assert.True(portal != null);
		// Just after passing the portal, the ball is lifted to y 3 and hidden, and motion blur is
		// on.
		Assert.Equal(3, At.y);
		Assert.False(Ball.GetComponent<MeshRenderer>().enabled);
		Assert.True(CameraTarget.motionBlur.enabled);
		float angle = teleporter.transform.eulerAngles.y;
		Do("wait 0.2");
		Assert.True(portal == null);
		// Like the coins, the teleporter turns at 120° a second, here 24° in 0.2 s. The == null
		// checks are true once a piece has been destroyed.
		Assert.Equal(24, (teleporter.transform.eulerAngles.y - angle + 360) % 360, 1);
		Do("wait 1");
		Assert.True(teleporter == null);
		Until(() => Ball.GetComponent<MeshRenderer>().enabled);
		// The ball reappears on the middle lane at y 2, with the distance jumped to between 238
		// and 244. It then drops to rolling height and the blur goes off.
		Assert.Equal(0, At.x);
		Assert.Equal(2, At.y, 1);
		Assert.InRange(BallSwipeController.distanceTraveled, 238, 244);
		Do("wait 1");
		Assert.InRange(At.y, 0.45f, 0.55f);
		Assert.True(Ball.activeSelf);
		Assert.False(CameraTarget.motionBlur.enabled);
	}

	[Fact]
	public void BallFallenBelowMinus100IsRemoved()
	{
		// No Play is pressed, so only gravity moves the ball.
		Start("wait 3");
		Ball.transform.position = new Vector3(0, -99, 0);
		Ball.GetComponent<Rigidbody>().useGravity = true;
		// One frame later the ball still exists just above -100. Half a second later it has fallen
		// past -100 and been destroyed.
		Host.Step();
		Assert.True(Ball != null);
		Do("wait 0.5");
		Assert.True(Ball == null);
	}
}
