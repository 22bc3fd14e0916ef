/*
 * Initialises Unity Ads with AdConstants.unityAppID and shows ads from two placement zones, a
 * plain one and a rewarded one. Each show method clears AdConstants.showAd only when its zone is
 * ready, and otherwise only logs a warning. HandleShowResult then settles the reward flags: a
 * finished view while isRewardedAd is set marks sawRewardedAd and tells the AdController on the
 * object tagged UI to grant the reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdListener : MonoBehaviour {
    /// <summary>
    /// Never assigned in this class, so it stays false when passed to Initialize.
    /// </summary>
    bool testMode;
    // Use this for initialization
    void Start () {
        // The isInitialized check stops a second Initialize call when another instance of this
        // component starts.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(AdConstants.unityAppID, testMode);
        }


    }


    void OnGUIss()
    {
        // Show a button that if clicked displays a video ad
        var myRect = new Rect(10, 10, 150, 50);
        string text = Advertisement.IsReady() ? "Show Ad" : "Waiting...";
        if (GUI.Button(myRect, text))
            ShowVideoAd();
    }

    public void ShowVideoAd()
    {
        if (Advertisement.IsReady(AdConstants.UnityAdZone))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(AdConstants.UnityAdZone, options);
            AdConstants.showAd = false;
        }
        else
        {
            Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone {0} is not ready.", AdConstants.UnityAdZone));
        }
    }
    public void ShowRewardedVideo()
    {
        if (Advertisement.IsReady(AdConstants.unityRewardedZone))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(AdConstants.unityRewardedZone, options);
            AdConstants.showAd = false;
        }
        else
        {
            Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone {0} is not ready.", AdConstants.unityRewardedZone));
        }
    }
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Clearing isRewardedAd here means a later finished plain ad does not grant the
                // reward again.
                if (AdConstants.isRewardedAd)
                {
                    AdConstants.sawRewardedAd = true;
                    AdConstants.isRewardedAd = false;

                    GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
                }
                break;
            case ShowResult.Skipped:
                if (AdConstants.isRewardedAd)
                {
                    AdConstants.isRewardedAd = false;
                }
                Debug.LogWarning("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogWarning("The ad was failed to load.");
                break;
        }
    }
}
