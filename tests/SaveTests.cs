/*
 * Checks that progress survives a restart. DataManager writes the static coin, gem, unlock and
 * high-score values into PlayerPrefs, and a new DataManager made after Host.Reset reads them back
 * into the statics. The stored coin string does not hold the plain number. The second test checks
 * that an EnDec value encrypted with one salt only decrypts with that salt.
 */
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

public class SaveTests : Game
{
	static DataManager FreshStart()
	{
		// Resetting the host clears its objects and scenes before a new DataManager is made. The
		// prefs file stays, so whatever was saved is what gets loaded.
		Host.Reset();
		return new GameObject("DataManager").AddComponent<DataManager>();
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		DataManager data = FreshStart();
		BallSwipeController.coinsCollected = 321;
		BallSwipeController.gemsCollected = 45;
		GUIListener.mstrWorldUnlockStatus = "11010";
		GUIListener.mstrBallUnlockStatus = "10100";
		GUIListener.miLifetimeHighScore = 777;
		GUIListener.miLifetimeHighScore_withGem = 555;
		GUIListener.miLifetimeHighScore_NoGemsUsed = 444;
		data.SaveData();

		// Clearing every static before the second FreshStart means the asserted values can only
		// come from the prefs file.
		BallSwipeController.coinsCollected = BallSwipeController.gemsCollected = 0;
		GUIListener.mstrWorldUnlockStatus = GUIListener.mstrBallUnlockStatus = "";
		GUIListener.miLifetimeHighScore = GUIListener.miLifetimeHighScore_withGem = GUIListener.miLifetimeHighScore_NoGemsUsed = 0;
		FreshStart();

		Assert.Equal(321, BallSwipeController.coinsCollected);
		Assert.Equal(45, BallSwipeController.gemsCollected);
		Assert.Equal("11010", GUIListener.mstrWorldUnlockStatus);
		Assert.Equal("10100", GUIListener.mstrBallUnlockStatus);
		Assert.Equal(777, GUIListener.miLifetimeHighScore);
		Assert.Equal(555, GUIListener.miLifetimeHighScore_withGem);
		Assert.Equal(444, GUIListener.miLifetimeHighScore_NoGemsUsed);
		// The saved coins exist under "UserCoins", but the text does not contain "321".
		string stored = PlayerPrefs.GetString("UserCoins");
		Assert.NotEqual("", stored);
		Assert.DoesNotContain("321", stored);
	}

	[Fact]
	public void AnotherSaltDoesNotReadTheValue()
	{
		var endec = new EnDec();
		string secret = endec.Encrypt("1234", "salt");
		Assert.Equal("1234", endec.Decrypt(secret, "salt"));
		// ThrowsAny accepts any CryptographicException subtype raised when decrypting under the
		// wrong salt.
		Assert.ThrowsAny<CryptographicException>(() => endec.Decrypt(secret, "pepper"));
	}
}
