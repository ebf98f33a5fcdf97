using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Receives Unity Ads callbacks and passes the finished or skipped result on as events.
/// </summary>
public class UnityAdsScript : MonoBehaviour,IUnityAdsListener
{
    private string iosGameID = "YOUR_IOS_GAME_ID";
    private string androidGameID = "YOUR_ANDROID_GAME_ID";
    private bool test = false;

    public string placementId;


    void Start()
    {
        Advertisement.AddListener(this);
        Advertisement.Initialize(androidGameID, test);
    }

    /// <summary>
    /// Any result resumes the game, including failure, which fires no event.
    /// </summary>
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (showResult == ShowResult.Finished)       
            onFinish.Invoke(placementId);               
        else if (showResult == ShowResult.Skipped)       
            onSkipped.Invoke(placementId);           
        else if (showResult == ShowResult.Failed)          
            Debug.LogWarning("");
        SceneManager.Instance.PlayGame();
    }

    /// <summary>
    /// Shows an ad only when the id matches the configured placementId. With no match the ad is not
    /// shown, yet the caller has already paused the game.
    /// </summary>
    public void OnUnityAdsReady(string placementId)
    {
        if (this.placementId == placementId)
        {
            Advertisement.Show();
        }
    }

    public void OnUnityAdsDidError(string message)
    {
    }

    public void OnUnityAdsDidStart(string placementId)
    {
    }
    public UnityAdsScriptEvent onFinish { get; set; } = new UnityAdsScriptEvent();
    public UnityAdsScriptEvent onSkipped { get; set; } = new UnityAdsScriptEvent();

    public class UnityAdsScriptEvent : UnityEvent<string> { }
}
