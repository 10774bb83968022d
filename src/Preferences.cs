/*
 * Wraps Unity PlayerPrefs with typed properties and get/set method pairs for game settings and
 * progress, each stored under a fixed key string. Flags, counters and the language are stored as
 * plain text. Scores, coins, gems and the world and ball unlock strings are passed through EnDec
 * with a caller-supplied salt before saving and after reading. Every getter treats an empty stored
 * string as never set and returns a default, and the encrypted getters also save that default so
 * later reads go through decryption. The class holds no state of its own, so every call reads or
 * writes PlayerPrefs directly.
 */
using UnityEngine;
using System;

public class Preferences
{
    #region All the private variable
    /// <summary>
    /// These are the PlayerPrefs key names, and renaming one means values saved under the old name
    /// are no longer found by this class.
    /// </summary>
    private const string mstrVibration = "Vibration";
    private const string mstrSound = "Sound";
    private const string mstrHighScore = "HighScore";
    private const string mstrHighScoreWithGem = "HighScoreWithGem";
    private const string mstrHighScore_withoutGem = "HighScore_WithoutGem";
    private const string mstrUserCoins = "UserCoins";

    private const string mstrUserGems = "UserGems";

    private const string mstrLanguage = "Language";
    private const string mstrWorld = "World";
    private const string mstrBall = "Ball";
    private const string mstrRateUsUsed = "RateUsUsed";
    private const string mstrNoOfTimesPlayed = "NoOfTimesPlayed";
    private const string mstrWorldSelected = "WorldSelected";
    private const string mstrBallSelected = "BallSelected";
    private const string mstrRateUsShowedTimes = "RateUsShowedTimes";
    private const string mstrTodaysBest = "TodaysBest";
    private const string mstrTutorialUsed = "Tutorial";
    private const string mstrSaveMeUsed = "SaveMeUsed";
    private const string mstrAchievementsUnlocked = "Achievements";
    #endregion

    //This function get the user is used tutorial or not

    public bool TutorialUsed
    {
        get
        {
            string strTutorialUsed = GetPreferenceValue(mstrTutorialUsed);
            // PlayerPrefs.GetString returns an empty string for a missing key, which is read here
            // as false.
            if (strTutorialUsed == string.Empty)
            {
                return false;
            }
            // The setter stores Convert.ToString(bool), which is "True" or "False", and
            // Convert.ToBoolean parses that back without regard to case.
            return Convert.ToBoolean(strTutorialUsed);
        }
        set
        {
            // Any text other than a boolean string saved under this key would make the getter
            // throw FormatException.
            SetPreferenceValue(mstrTutorialUsed, Convert.ToString(value));
        }
    }

    public bool SaveMeUsed
    {
        get
        {
            string strSaveMeUsed = GetPreferenceValue(mstrSaveMeUsed);
            if (strSaveMeUsed == string.Empty)
            {
                // Like TutorialUsed, SaveMe reads as false until it is first saved.
                return false;
            }
            return Convert.ToBoolean(strSaveMeUsed);
        }
        set
        {
            SetPreferenceValue(mstrSaveMeUsed, Convert.ToString(value));
        }
    }

    //This function get the whether the vibration is on or off
    public bool Vibrate
    {
        get
        {
            string strVibration = GetPreferenceValue(mstrVibration);
            if (strVibration == string.Empty)
            {
                // Vibration reads as on until a value has been saved, and Sound below does the
                // same.
                return true;
            }
            return Convert.ToBoolean(strVibration);
        }
        set
        {
            SetPreferenceValue(mstrVibration, Convert.ToString(value));
        }
    }

    public int WorldSelected
    {
        get
        {
            string strWorldSelected = GetPreferenceValue(mstrWorldSelected);
            if (strWorldSelected == string.Empty)
            {
                return 0;
            }

            // The stored text is parsed as a 16-bit integer, so the getter accepts -32768 to
            // 32767, throws for other numbers or non-numeric text, and widens the result to int.
            return Convert.ToInt16(strWorldSelected);
        }
        set
        {
            SetPreferenceValue(mstrWorldSelected, Convert.ToString(value));
        }
    }

    public int PlayedNoOfTimes
    {
        get
        {
            string strNoOfTimesPlayed = GetPreferenceValue(mstrNoOfTimesPlayed);
            if (strNoOfTimesPlayed == string.Empty)
            {
                // A missing count reads as 0, so the first play can read, add one and assign back
                // 1 with no special case.
                return 0;
            }

            return Convert.ToInt16(strNoOfTimesPlayed);
        }
        set
        {
            SetPreferenceValue(mstrNoOfTimesPlayed, Convert.ToString(value));
        }
    }

    public int BallSelected
    {
        get
        {
            string strBallSelected = GetPreferenceValue(mstrBallSelected);
            if (strBallSelected == string.Empty)
            {
                return 0;
            }

            return Convert.ToInt16(strBallSelected);
        }
        set
        {
            SetPreferenceValue(mstrBallSelected, Convert.ToString(value));
        }
    }

    public int RateUsShowedTimes
    {
        get
        {
            string strRateUsShowedTimes = GetPreferenceValue(mstrRateUsShowedTimes);
            if (strRateUsShowedTimes == string.Empty)
            {
                return 0;
            }

            return Convert.ToInt16(strRateUsShowedTimes);
        }
        set
        {
            SetPreferenceValue(mstrRateUsShowedTimes, Convert.ToString(value));
        }
    }

    //This function get the value of Today's best score 
    public int TodaysBest
    {
        get
        {
            string strTodaysBest = GetPreferenceValue(mstrTodaysBest);
            if (strTodaysBest == string.Empty)
            {
                // A missing best score reads as 0, and the same 16-bit parsing limits readable
                // values to 32767.
                return 0;
            }

            return Convert.ToInt16(strTodaysBest);
        }
        set
        {
            SetPreferenceValue(mstrTodaysBest, Convert.ToString(value));
        }
    }

    //This function get the achievements unlocked for game
    public string AchievementsUnlocked
    {
        get
        {
            string strAchievements = GetPreferenceValue(mstrAchievementsUnlocked);
            if (strAchievements == string.Empty)
            {
                // The default is a string of nine '0' characters, and it is returned without being
                // saved.
                return "000000000";
            }
            return strAchievements;
        }
        set
        {
            SetPreferenceValue(mstrAchievementsUnlocked, Convert.ToString(value));
        }
    }

    //This function get the user selected language on mobile
    public string Language
    {
        get
        {
            string strLang = GetPreferenceValue(mstrLanguage);
            if (strLang == string.Empty)
            {
                // The language is stored as free text, with "0" returned when nothing is saved.
                return "0";
            }
            return strLang;
        }
        set
        {
            SetPreferenceValue(mstrLanguage, value);
        }
    }

    //This function get whether the user is ware the value is turn off or on
    public bool Sound
    {
        get
        {
            string strSound = GetPreferenceValue(mstrSound);
            if (strSound == string.Empty)
            {
                return true;
            }
            return Convert.ToBoolean(strSound);
        }
        set
        {
            SetPreferenceValue(mstrSound, Convert.ToString(value));
        }
    }

    //This function get the user highscore which is earned without using gems
    public string GetHighScoreWithoutGemUse(string _strSalt)
    {
        // The emptiness check runs on the stored encrypted text, so decryption happens only once a
        // value exists.
        string strHighScore = GetPreferenceValue(mstrHighScore_withoutGem);
        if (strHighScore == string.Empty)
        {
            // On first read the default "10" is encrypted and saved, then returned directly
            // without a decrypt round trip; a fresh install gets "10" and the next call decrypts
            // the saved copy.
            SetHighScoreWithoutGem("10", _strSalt);
            return Convert.ToString(10);
        }
        return GetDecryptedPrefValue(strHighScore, _strSalt);
    }

    //This function set the user highscore which is earned without using gems
    public void SetHighScoreWithoutGem(string _strHighScore, string _strSalt)
    {
        // Scores are passed as strings, and the caller converts them to and from numbers.
        SetEncryptedPreferenceValue(mstrHighScore_withoutGem, _strHighScore, _strSalt);
    }

    //This function get the user highscore which is earned by using gems
    public string GetHighScoreWithGem(string _strSalt)
    {
        string strHighScore = GetPreferenceValue(mstrHighScoreWithGem);
        if (strHighScore == string.Empty)
        {
            // The with-gem high score uses the same first-read default of "10" as the one earned
            // without gems.
            SetHighScoreWithGem("10", _strSalt);
            return Convert.ToString(10);
        }
        return GetDecryptedPrefValue(strHighScore, _strSalt);
    }

    //This function set the user highscore which is earned by using gems
    public void SetHighScoreWithGem(string _strHighScore, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrHighScoreWithGem, _strHighScore, _strSalt);
    }

    //This function get the highscore
    public string GetHighScore(string _strSalt)
    {
        string strHighScore = GetPreferenceValue(mstrHighScore);
        if (strHighScore == string.Empty)
        {
            SetHighScore("10", _strSalt);
            return Convert.ToString(10);
        }
        return GetDecryptedPrefValue(strHighScore, _strSalt);
    }

    //This function set the highscore
    public void SetHighScore(string _strHighScore, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrHighScore, _strHighScore, _strSalt);
    }

    //This function gets the user coins
    public string GetUserEarnedCoins(string _strSalt)
    {
        string strUserCoins = GetPreferenceValue(mstrUserCoins);
        if (strUserCoins == string.Empty)
        {
            // Coins start at "0", with the same save-then-return step as the high scores.
            SetUserEarnedCoins("0", _strSalt);
            return Convert.ToString(0);
        }
        return GetDecryptedPrefValue(strUserCoins, _strSalt);
    }

    //This function stores the user coins
    public void SetUserEarnedCoins(string _strEarnedCoins, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrUserCoins, _strEarnedCoins, _strSalt);
    }

    //This function gets the user gems earned
    public string GetUserEarnedGems(string _strSalt)
    {
        string strUserGems = GetPreferenceValue(mstrUserGems);
        if (strUserGems == string.Empty)
        {
            // Gems default to "0" and are saved encrypted on first read.
            SetUserEarnedGems("0", _strSalt);
            return Convert.ToString(0);
        }
        return GetDecryptedPrefValue(strUserGems, _strSalt);
    }

    //This function sets the user gems earned
    public void SetUserEarnedGems(string _strEarnedGems, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrUserGems, _strEarnedGems, _strSalt);
    }

    //This function gets User Unlocked world that he had owned so far
    public string GetUserUnlockedWorld(string _strSalt)
    {
        // Reads the raw encrypted world unlock string, where an empty string means nothing has
        // been saved yet.
        string strWorldUnlocked = GetPreferenceValue(mstrWorld);
        if (strWorldUnlocked == string.Empty)
        {
            // The default unlock string has 16 characters, a '1' followed by fifteen '0's, and it
            // is saved encrypted on first read.
            SetWorldUnlockStatus("1000000000000000", _strSalt);
            return "1000000000000000";
        }
        return GetDecryptedPrefValue(strWorldUnlocked, _strSalt);
    }

    //This function gets User Unlocked Ball that he had owned so far
    public string GetUserUnlockedBall(string _strSalt)
    {
        string strBallUnlocked = GetPreferenceValue(mstrBall);
        if (strBallUnlocked == string.Empty)
        {
            // Balls use the same 16-character default as worlds.
            SetBallUnlockStatus("1000000000000000", _strSalt);
            return "1000000000000000";
        }
        return GetDecryptedPrefValue(strBallUnlocked, _strSalt);
    }

    //This function sets User Unlocked world that he had unlocked
    public void SetWorldUnlockStatus(string _strVal, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrWorld, _strVal, _strSalt);
    }

    //This function sets User Unlocked Ball that he had unlocked
    public void SetBallUnlockStatus(string _strVal, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrBall, _strVal, _strSalt);
    }


    /// <summary>
    /// The rate-us flag is saved as plain text.
    /// </summary>
    public void SetRateUsStatus(string _strRateUsUsed, string _strSalt)
    {
        SetPreferenceValue(mstrRateUsUsed, _strRateUsUsed);
    }

    public string GetUserRateUsStatus(string _strSalt)
    {
        string sRateUsUsed = GetPreferenceValue(mstrRateUsUsed);
        if (sRateUsUsed == string.Empty)
        {
            // Returns "False" when nothing is saved, which matches the text Convert.ToString(bool)
            // produces.
            return Convert.ToString(false);
        }
        return sRateUsUsed;
    }

    public void SetUserAdFreeStatus(string _strAdFree, string _strSalt)
    {
        SetEncryptedPreferenceValue(mstrRateUsUsed, _strAdFree, _strSalt);
    }

    public string GetDecryptedPrefValue(string _strValueToDecrypt, string _strSalt)
    {
        // A new EnDec is created for each call, and the salt is passed to it unchanged.
        return new EnDec().Decrypt(_strValueToDecrypt, _strSalt);
    }

    private void SetEncryptedPreferenceValue(string _strPrefName, string _strPrefValue, string _strSalt)
    {
        // Encryption runs before saving, so for these keys PlayerPrefs holds only the EnDec
        // output.
        PlayerPrefs.SetString(_strPrefName, new EnDec().Encrypt(_strPrefValue, _strSalt));
    }

    public string GetPreferenceValue(string _strPrefName)
    {
        // Returns an empty string for a missing key, which is the value every getter's default
        // branch checks for.
        return PlayerPrefs.GetString(_strPrefName);
    }

    private void SetPreferenceValue(string _strPrefName, string _strPrefValue)
    {
        PlayerPrefs.SetString(_strPrefName, _strPrefValue);
    }
}
