using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded ads, and the cross-promotion values that the server sends.
/// </summary>
public class Advertising
{
    /// <summary>
    /// The ads service's game id: a placeholder, the real one is not in the project.
    /// </summary>
    const string GAME_ID = "0000000";
    const string REWARDED_PLACEMENT = "rewardedVideo";

    private static Advertising m_instance = null;

    public static Advertising Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Advertising();
            }
            return m_instance;
        }
    }

    public void Initialize()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(GAME_ID);
        }
    }

    /// <summary>
    /// The callback is told true when the ad was watched to the end, false when none is ready.
    /// </summary>
    public void ShowRewardedAd(Action<bool> _callback)
    {
        if (!Advertisement.IsReady(REWARDED_PLACEMENT))
        {
            _callback(false);
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = (ShowResult _result) => _callback(_result == ShowResult.Finished);
        Advertisement.Show(REWARDED_PLACEMENT, options);
    }

    public string GetCrossPromoValue(string _key)
    {
        return RemoteSettings.GetString(_key, string.Empty);
    }
}
