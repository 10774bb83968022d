using Prime31;
using UnityEngine;

/// <summary>
/// Leaderboards, achievements and sharing through Play Game Services; sits on the main camera.
/// The ids are placeholders to be set per store.
/// </summary>
public class GameCenter : MonoBehaviour
{
    public string leaderboardWithGemsId = "YOUR_LEADERBOARD_ID_WITH_GEMS";
    public string leaderboardWithoutGemsId = "YOUR_LEADERBOARD_ID_WITHOUT_GEMS";
    public string travelled500MetersId = "YOUR_ACHIEVEMENT_ID_500_METERS";
    public string travelled1000MetersId = "YOUR_ACHIEVEMENT_ID_1000_METERS";
    public string travelled2500MetersId = "YOUR_ACHIEVEMENT_ID_2500_METERS";
    public string travelled5000MetersId = "YOUR_ACHIEVEMENT_ID_5000_METERS";
    public string play25GamesId = "YOUR_ACHIEVEMENT_ID_25_GAMES";
    public string play100GamesId = "YOUR_ACHIEVEMENT_ID_100_GAMES";
    public string play500GamesId = "YOUR_ACHIEVEMENT_ID_500_GAMES";
    public string sharedTheGameId = "YOUR_ACHIEVEMENT_ID_SHARED";

    // What the pending share unlocks: "world", "ball" or anything else for the share achievement.
    private string mstrShareWhat;

    void OnDisable()
    {
        GPGManager.finishedSharingEvent -= finishedSharingEvent;
    }

    public void ShowLeaderboard()
    {
        PlayGameServices.showLeaderboard(leaderboardWithoutGemsId);
    }

    public void ShowAchievement()
    {
        if (!PlayGameServices.isSignedIn())
        {
            // As in GameServicesManager: only signs in; the player taps again to see them.
            PlayGameServices.attemptSilentAuthentication();
            return;
        }

        PlayGameServices.showAchievements();
    }

    public void ReportScoreToLeaderboardsWithGems(int _iScore)
    {
        PlayGameServices.submitScore(leaderboardWithGemsId, _iScore);
    }

    public void ReportScoreToLeaderboardsWithoutGems(int _iScore)
    {
        PlayGameServices.submitScore(leaderboardWithoutGemsId, _iScore);
    }

    public void Travaled_500_Meters(int _iProgress)
    {
        ReportAchievement(travelled500MetersId, _iProgress);
    }

    public void Travaled_1000_Meters(int _iProgress)
    {
        ReportAchievement(travelled1000MetersId, _iProgress);
    }

    public void Travaled_2500_Meters(int _iProgress)
    {
        ReportAchievement(travelled2500MetersId, _iProgress);
    }

    public void Travaled_5000_Meters(int _iProgress)
    {
        ReportAchievement(travelled5000MetersId, _iProgress);
    }

    public void Play_25_Games(int _iProgress)
    {
        ReportAchievement(play25GamesId, _iProgress);
    }

    public void Play_100_Games(int _iProgress)
    {
        ReportAchievement(play100GamesId, _iProgress);
    }

    public void Play_500_Games(int _iProgress)
    {
        ReportAchievement(play500GamesId, _iProgress);
    }

    public void SharedTheGame(int _iProgress)
    {
        ReportAchievement(sharedTheGameId, _iProgress);
    }

    /// <summary>
    /// The unlock happens when GPGManager.finishedSharingEvent fires.
    /// </summary>
    public void ShareAboutGame(string what)
    {
        mstrShareWhat = what;
        // Removed first so that a second share before the first ends subscribes only once.
        GPGManager.finishedSharingEvent -= finishedSharingEvent;
        GPGManager.finishedSharingEvent += finishedSharingEvent;
        PlayGameServices.showShareDialog(Persistent<Strings>.Instance.ShareText, Persistent<Strings>.Instance.StoreLink);
    }

    void finishedSharingEvent(string param)
    {
        GPGManager.finishedSharingEvent -= finishedSharingEvent;
        GUIListener objGuiListener = CameraTarget.canvas.GetComponent<GUIListener>();
        if (mstrShareWhat == "world")
        {
            objGuiListener.EnableFacebookWorld();
        }
        else if (mstrShareWhat == "ball")
        {
            objGuiListener.EnableFacebookBall();
        }
        else
        {
            objGuiListener.FacebookShareAchievement();
        }
    }

    /// <summary>
    /// Callers pass a percentage capped at 100 or the threshold reached, so 100 or more unlocks.
    /// </summary>
    private void ReportAchievement(string _strId, int _iProgress)
    {
        PlayGameServices.reportAchievementProgress(_strId, System.Math.Min(_iProgress, 100));
        if (_iProgress >= 100)
        {
            PlayGameServices.unlockAchievement(_strId, true);
        }
    }
}
