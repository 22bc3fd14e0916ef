using UnityEngine;
using System;

public class VungleAdListener : MonoBehaviour {
    
	
	// Use this for initialization
	void Start () {
        string[] placements = new String[] { AdConstants.vunglePlacementID };
        Vungle.init(AdConstants.vungleAppID, placements);
        initializeEventHandlers();
    }
    public void LoadVungleAdAd()
    {
        Vungle.loadAd(AdConstants.vunglePlacementID);
    }
    public void ShowVideoAd()
    {
        if(Vungle.isAdvertAvailable(AdConstants.vunglePlacementID))
        {
            Vungle.playAd(AdConstants.vunglePlacementID);
            AdConstants.showAd = false;
        }
        LoadVungleAdAd();
    }
    void OnGUIss()
    {
        // Show a button that if clicked displays a video ad
        var myRect = new Rect(10, 10, 150, 50);
        string text = Vungle.isAdvertAvailable(AdConstants.vunglePlacementID) ? "Show Ad" : "Waiting...";
        if (GUI.Button(myRect, text))
            Vungle.playAd(AdConstants.vunglePlacementID);
    }

    void initializeEventHandlers()
    {
        // START ad playback related delegates

        // Called when an ad starts playing.
        Vungle.onAdStartedEvent += (placementID) => {
        };

        // Called when an ad finishes. Result may vary depending on how much of the ad was viewed by the user.
        Vungle.onAdFinishedEvent += (placementID, args) => {
            //AdFinishedEventArgs is a struct that stores info about the finished ad
            //and has fields: IsCompletedView, IsCachedPlay, WatchedDuration, AdDuration and Placement Reference ID
            if (args.IsCompletedView)
            {
                if (AdConstants.isRewardedAd)
                {
                    AdConstants.sawRewardedAd = true;
                    
                    GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();
                }
            }
            AdConstants.isRewardedAd = false;
        };
        // END ad playback related delegates


        // START ad-loading delegates

        // Called each time an ad completes downloading onto the device and is ready to play.
        Vungle.adPlayableEvent += (placementID, adPlayable) => {
        };
        // END ad-loading delegates

        // START init and log delegates
        // Called when there's a native debug log line from Vungle.
        Vungle.onLogEvent += (log) => {
        };

        // Called when the vungle library is loaded and finished the initialization process, is the same function on android or ios
        Vungle.onInitializeEvent += () => {
        };
        // END init and log delegates


    }
}
