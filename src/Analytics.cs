using UnityEngine;
using System.Collections;

/// <summary>
/// Sends Google Analytics event hits (measurement protocol) for play starts, results, rate-us and
/// video rewards. A send that fails is logged and the game goes on.
/// </summary>
public class Analytics : Persistent<Analytics>
{
    public string collectUrl = "http://127.0.0.1:8125/collect";
    public string trackingId = "UA-XXXXXXXX-1";

    // Anonymous client id, new for each run of the game.
    private string mstrClientId = System.Guid.NewGuid().ToString();

    public void GamePlay(bool startNewGame)
    {
        SendEvent("Game", "Play", startNewGame ? "Replay" : "New", 0);
    }

    public void RateUs()
    {
        SendEvent("Game", "RateUs", "Store", 0);
    }

    public void GameResult(int distance, int best, bool isHighScore, bool startNewGame)
    {
        string strLabel = (isHighScore ? "HighScore" : "Score") + " best:" + best + (startNewGame ? " replay" : "");
        SendEvent("Game", "Result", strLabel, distance);
    }

    public void VideoRewardAwarded(int amount, string currency)
    {
        SendEvent("Video", "Reward", currency, amount);
    }

    private void SendEvent(string _strCategory, string _strAction, string _strLabel, int _iValue)
    {
        WWWForm form = new WWWForm();
        form.AddField("v", 1);
        form.AddField("tid", trackingId);
        form.AddField("cid", mstrClientId);
        form.AddField("t", GoogleAnalyticsHitType.EVENT.ToString().ToLower());
        form.AddField("ec", _strCategory);
        form.AddField("ea", _strAction);
        form.AddField("el", _strLabel);
        form.AddField("ev", _iValue);
        StartCoroutine(Send(form));
    }

    IEnumerator Send(WWWForm form)
    {
        WWW www = new WWW(collectUrl, form);
        while (!www.isDone)
        {
            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("Analytics send failed: " + www.error);
        }
    }
}
