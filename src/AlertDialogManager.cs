/*
 * A pop-up dialog whose text, coin amount and close button come from the static fields set before
 * it is created. Awake copies them into its widgets and bounces the box in from zero scale, with
 * the tween ignoring the time scale. OK raises AlertDialogConfirmButtonClicked and then destroys
 * the dialog's root object.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour {

	public UILabel descriptionLabel;
	public UILabel coinLabel;
	public GameObject coinWidget;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	/// <summary>
	/// The caller sets these statics before instantiating the dialog. Awake reads them once.
	/// </summary>
	public static string descriptionText;
	public static string coinText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget;
	public delegate void OnClickEvent();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	void Awake () {
		descriptionLabel.text = descriptionText;
		coinWidget.SetActive(shouldShowCoinWidget);
		// The coin label is filled only when its widget is shown.
		if (shouldShowCoinWidget)
			coinLabel.text = coinText;
		closeButton.SetActive(enableCloseButton);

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
		// Closing drops every subscriber without calling any of them.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked(){
		if(AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		Destroy(transform.root.gameObject);
	}
}
