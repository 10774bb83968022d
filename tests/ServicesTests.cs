/*
 * Tests the services reached from the menu: sharing for a world, posting the run result to
 * analytics, billing requests and consume retries, Play Games sign-in and achievements, and the
 * daily reset. Each test calls Prefs before Start, so the saved keys are in place when the menu
 * loads. Tests that subscribe to static billing events remove the handlers in finally, so they do
 * not carry into later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : Game
{
	/// <summary>Saves the preferences (key, value, ...) with the tutorial used; the game starts at the menu.</summary>
	static void Prefs(params string[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2) PlayerPrefs.SetString(pairs[i], pairs[i + 1]);
		TutorialUsed();
	}

	[Fact]
	public void SharingUnlocksAndSelectsWorld1()
	{
		Prefs();
		Start("wait 3", "press GUIListener.ShopButtonListener", "press GUIListener.ShopWorldBtnClicked");
		Assert.Equal('0', GUIListener.mstrWorldUnlockStatus[1]);
		Do("press GUIListener.WorldBuyBtnListener 1");
		Assert.Equal('1', GUIListener.mstrWorldUnlockStatus[1]);
		Assert.Equal(1, GUIListener.miWorldSelected);
	}

	[Fact]
	public async Task GameResultReachesAnalyticsWithItsDistance()
	{
		// Binding to port 0 lets the system pick a free port. The listener is stopped so
		// HttpListener can take the same port under an http prefix.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		using (var http = new HttpListener())
		{
			http.Prefixes.Add(url);
			http.Start();
			Prefs();
			Start("seed 1", "wait 3");
			// The collect URL is redirected after the menu has created the analytics instance and
			// before any run sends a result.
			Persistent<Analytics>.Instance.collectUrl = url;
			GUIListener.miLifetimeHighScore = 1000;
			// The request is awaited before Play, so the post sent at the end of the run is not
			// missed. The wait is capped at five seconds.
			var hit = http.GetContextAsync();
			Do("press GUIListener.PlayButtonListener", "wait 6");
			Assert.Same(hit, await Task.WhenAny(hit, Task.Delay(5000)));
			HttpListenerContext context = await hit;
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			context.Response.Close();
			Assert.Contains("ea=Result", body);
			// Adding "&" to the body lets the last parameter match too. For a score of 33,
			// "...&ev=33" becomes "...&ev=33&", which matches "ev=33&" but not "ev=330".
			Assert.Contains("ev=" + TextOf(UI + "EndPanel/Score") + "&", body + "&");
		}
	}

	[Fact]
	public void CoinPackAsksBillingForItsSkuAndCreditsNothingUnpaid()
	{
		Prefs();
		Start("wait 3");
		int gems = BallSwipeController.gemsCollected;
		// Pack 0 asks billing for its SKU. Unpaid, the purchase logs that it was not made, and
		// pack index 4 is out of range of the packs.
		string log = Logged("press GUIListener.IAPListener 0", "wait 1");
		Assert.Contains("purchase of com.welvedor.pack1 not made", log);
		Assert.Contains("IndexOutOfRangeException", Logged("press GUIListener.IAPListener 4"));
		// Pressing the credit method directly, with no completed purchase, leaves the gems as they
		// were.
		Do("press GUIListener.CreditCoins gempack2");
		Assert.Equal(gems, BallSwipeController.gemsCollected);
	}

	[Fact]
	public void ConsumeFailedTransactionsRetriesOnlyTheMarkedSkus()
	{
		// Packs 2 and 4 are marked "true" for retry, and pack 3 is marked "false". Only pack 2 is
		// bought in billing, so its consume succeeds. Pack 4's fails, with a message naming the
		// SKU.
		Prefs("com.welvedor.pack2", "true", "com.welvedor.pack3", "false", "com.welvedor.pack4", "true");
		GoogleIAB.markBoughtForTest("com.welvedor.pack2");
		var asked = new List<string>();
		Action<GooglePurchase> consumed = p => asked.Add(p.productId);
		Action<string> failed = e => asked.Add(e);
		GoogleIABManager.consumePurchaseSucceededEvent += consumed;
		GoogleIABManager.consumePurchaseFailedEvent += failed;
		// A purchase first: InAppManager's consume handlers write under the SKU of the latest one.
		try { Start("wait 3", "press GUIListener.IAPListener 0", "press InAppManager.ConsumeFailedTransactions"); }
		finally
		{
			GoogleIABManager.consumePurchaseSucceededEvent -= consumed;
			GoogleIABManager.consumePurchaseFailedEvent -= failed;
		}
		Assert.Equal(2, asked.Count);
		Assert.Equal("com.welvedor.pack2", asked[0]);
		Assert.Contains("com.welvedor.pack4", asked[1]);
	}

	[Fact]
	public void PlayGamesSignsInUnlocksShowsAndLoadsTheProfile()
	{
		// Signing out first shows that opening the menu is what signs the player in.
		PlayGameServices.signOut();
		Prefs();
		Start("wait 3");
		Assert.True(PlayGameServices.isSignedIn());
		for (int i = 1; i <= 5; i++) Do("press GameServicesManager.UnlockAchievement" + i);
		for (int i = 1; i <= 5; i++) Assert.True(PlayGameServices.isAchievementUnlocked("YOUR_ACHIEVEMENT_ID_" + i));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_5", Logged("press GameServicesManager.ShowAchievement"));
		GameServicesManager services = Find("GameServicesManager").GetComponent<GameServicesManager>();
		Assert.Equal(Environment.UserName, services.GetPlayerName());
		Do("press GameServicesManager.LoadPlayerImage");
		Image picture = Find("GameServicesManager/ProfilePicture").GetComponent<Image>();
		// The profile image arrives asynchronously, so frames run until a sprite appears or five
		// real seconds pass. The loaded image is 8 pixels wide.
		for (DateTime end = DateTime.Now.AddSeconds(5); picture.sprite == null && DateTime.Now < end; ) Do("wait 0.1");
		Assert.Equal(8, picture.sprite.rect.width);

		PlayGameServices.signOut();
		// After a sign-out, showing achievements lists nothing and signs the player back in.
		Assert.DoesNotContain("achievements unlocked", Logged("press GameServicesManager.ShowAchievement"));
		Assert.True(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void DailyResetClearsTodaysBestAndPlayCountOncePerDay()
	{
		// A saved date of yesterday makes the menu zero today's best and the play count, and store
		// today's date.
		Prefs("date", DateTime.Today.AddDays(-1).ToShortDateString(), "TodaysBest", "250", "NoOfTimesPlayed", "7");
		Start("seed 1", "wait 3");
		Assert.Equal(0, GUIListener.miTodaysBest);
		Assert.Equal(0, GUIListener.miNoOfTimesPlayed);
		Assert.Equal(DateTime.Today.ToShortDateString(), PlayerPrefs.GetString("date"));

		Do("press GUIListener.PlayButtonListener", "wait 6");
		// The run's distance, truncated to an int, becomes today's best once Home is pressed. The
		// play count rises to 1.
		int best = (int)BallSwipeController.distanceTraveled;
		Do("press GUIListener.HomeButtonListener", "wait 1");
		Assert.Equal(best, GUIListener.miTodaysBest);
		Assert.Equal(1, GUIListener.miNoOfTimesPlayed);
	}
}
