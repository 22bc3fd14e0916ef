/*
 * Survives scene loads; OnGUIss lays out four full-width buttons that each set
 * AdConstants.currentState to main menu, playing, pause or game over and then call ChangeState on
 * the AdManager found on the object tagged UI, so each ad state can be triggered by hand.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class AdUIHandling : MonoBehaviour {

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start ()
    {
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnGUIss()
    {
        // Buttons are 70 pixels tall and stacked from the top at 0, 80, 160 and 250.
        if (GUI.Button(new Rect(0, 0, Screen.width, 70), "OnMainMenu"))
        {
            AdConstants.currentState = AdConstants.States.OnMainMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }

        if (GUI.Button(new Rect(0, 80, Screen.width, 70), "OnPlaying"))
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }


        if (GUI.Button(new Rect(0, 160, Screen.width, 70), "OnPause"))
        {
            AdConstants.currentState = AdConstants.States.OnPause;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }


        if (GUI.Button(new Rect(0, 250, Screen.width, 70), "OnGameOber"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }
}
