/*
 * Signs the player in to Google Play Game Services through the Prime31 plugin, logs the plugin's
 * callbacks, unlocks achievements, shows the achievement list, and downloads the signed-in
 * player's avatar into a UI image. Start begins a silent sign-in, and when the plugin raises its
 * success event the handler caches the local player's info in playerInfo. GetPlayerName and
 * LoadPlayerImage read that cached info, so they must be called only after sign-in has succeeded.
 */
using Prime31;
using UnityEngine;
using System.Collections;

public class GameServicesManager : MonoBehaviour
{

    /// <summary>
    /// Null until authenticationSucceededEvent runs GetPlayerInfo.
    /// </summary>
    private GPGPlayerInfo playerInfo;
    public GameObject profilePicture;

    /// <summary>
    /// The plugin's events are static, so handlers are added here and removed in OnDisable; without
    /// the removal, a disabled or destroyed manager would still receive callbacks.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events for illustration purposes
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += authenticationFailedEvent;
        GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
        GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
        GPGManager.finishedSharingEvent += finishedSharingEvent;
    }

    void OnDisable()
    {
        // Remove all the event handlers
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
        GPGManager.unlockAchievementFailedEvent -= unlockAchievementFailedEvent;
        GPGManager.unlockAchievementSucceededEvent -= unlockAchievementSucceededEvent;
        GPGManager.finishedSharingEvent -= finishedSharingEvent;
    }

    void authenticationSucceededEvent(string param)
    {
        // Fetching here fills playerInfo as soon as sign-in is confirmed.
        GetPlayerInfo();
        Debug.Log("authenticationSucceededEvent: " + param);
    }

    void authenticationFailedEvent(string error)
    {
        Debug.Log("authenticationFailedEvent: " + error);
    }

    void unlockAchievementFailedEvent(string achievementId, string error)
    {
        Debug.Log("unlockAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
    }

    void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
    {
        Debug.Log("unlockAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
    }

    void finishedSharingEvent(string param)
    {
        Debug.Log("finishedSharingEvent: " + param);
    }

    void loadPlayerCompletedEvent(GPGPlayerInfo PlayerInfo, string param)
    {
        Debug.Log("loadPlayerCompletedEvent-1: " + PlayerInfo);
        Debug.Log("loadPlayerCompletedEvent-2: " + param);
    }

    void Start()
    {
        SignIn();
    }

    void SignOut()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.signOut();
        }
    }

    void SignIn()
    {
        PlayGameServices.attemptSilentAuthentication();
    }

    public void UnlockAchievement1()
    {
        PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
    }

    public void UnlockAchievement2()
    {
        PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
    }

    public void UnlockAchievement3()
    {
        PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);
    }

    public void UnlockAchievement4()
    {
        PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4", true);
    }

    public void UnlockAchievement5()
    {
        PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5", true);
    }

    public void ShowAchievement()
    {
        // When not signed in, this starts a silent sign-in and returns without showing the list,
        // so the caller has to invoke ShowAchievement again after the success event.
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.attemptSilentAuthentication();
            return;
        }

        PlayGameServices.showAchievements();
    }

    void GetPlayerInfo()
    {
        playerInfo = PlayGameServices.getLocalPlayerInfo();
        Prime31.Utils.logObject(playerInfo);
    }

    public string GetPlayerName()
    {
        // Throws NullReferenceException if sign-in has not yet succeeded, because playerInfo is
        // still null.
        return playerInfo.name;
    }

    /// <summary>
    /// Runs LoadImage as a coroutine so the download spans frames instead of blocking; like
    /// GetPlayerName, it needs playerInfo to be set.
    /// </summary>
    public void LoadPlayerImage()
    {
        // Start a download of the given URL
        StartCoroutine(LoadImage(playerInfo.avatarUrl));
    }

    IEnumerator LoadImage(string url)
    {
        // create the web object
        WWW www = new WWW(url);

        // Wait for finish
        while (!www.isDone)
        {
            // Yields one frame per check, so the request is polled once per frame until it
            // finishes.
            yield return null;
        }

        if (www.error == null)
        {
            Texture2D texture = www.texture;
            // The sprite covers the whole texture, with its pivot at the centre; for example, a
            // 96x96 avatar gives Rect(0, 0, 96, 96).
            Sprite image = Sprite.Create(
     texture,
     new Rect(0, 0, texture.width, texture.height),  // rect
     new Vector2(0.5f, 0.5f)                              // pivot
 );

            // Requires profilePicture to be assigned and to carry a UI Image component.
            profilePicture.GetComponent<UnityEngine.UI.Image>().sprite = image;
        }
        else
        {
            Debug.Log("Error downloading image: " + www.error);
        }
    }

}
