/*
 * Popup shown when coins run short. Awake fills its labels from the static descriptionText and
 * GameConstants.neededCoins, so callers must set both before instantiating it, and then bounces
 * the box in. The static AlertDialogConfirmButtonClicked event lets a caller attach an action that
 * only the OK button runs. Every button clears the event and destroys the dialog's root, so
 * handlers never carry over to the next dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class InsufficientAmountDialogListener : MonoBehaviour {
	
	public UILabel descriptionLabel;  
	public static string descriptionText;
	public UILabel neededCoinsLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	public static bool enableCloseButton;
    bool isRewardedVideoAvailable;
	public delegate void OnClickEvent();
	
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	
	// Use this for initialization
	 void Awake () {
		descriptionLabel.text = descriptionText;
		neededCoinsLabel.text = "" + GameConstants.neededCoins;
		
		iTween.ScaleFrom (alertBoxBody, iTween.Hash(
			"x",0,
			"y",0,
			"z",0,
			"Time",0.6f,
			"ignoretimescale",true,
			"EaseType","easeOutBounce"
			));

	}
	
	public void closeButtonClicked(){
		
		// Closing throws away the pending action without running it.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}
	public void okButtonClicked(){
		Debug.Log("ok button taped on alertbox");
		// Handlers run before the event is cleared, so a handler can still open another dialog.
		if(AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}
	
	public void storeMenuButtonClicked(){
		AlertDialogConfirmButtonClicked = null;
		Instantiate (PrefabsContainer.instance.StoreMenu);
		Destroy(transform.root.gameObject);
	}
	public void QuickBuyButtonClicked(){
		AlertDialogConfirmButtonClicked = null;
		Instantiate (PrefabsContainer.instance.StoreMenu);
		Destroy(transform.root.gameObject);
	}


	public void WatchVideoAdsClicked(){
		Debug.Log ("Watch Video Ad");
		AlertDialogConfirmButtonClicked = null;

        // Asks the AdController on the "UI"-tagged object for a rewarded video, then closes the
        // dialog.
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowRewardedVideo();

        Destroy(transform.root.gameObject);

	}
 
}
