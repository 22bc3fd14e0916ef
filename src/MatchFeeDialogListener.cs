using UnityEngine;

public class MatchFeeDialogListener : MonoBehaviour {

	public UILabel descriptionLabel;
	public UILabel winningPrizeLabel;
	public UILabel rewardLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	/// <summary>
	/// The caller sets these statics before instantiating the dialog: the entry fee, the prize for
	/// winning the tournament and the reward per match won. Awake reads them once.
	/// </summary>
	public static string descriptionText;
	public static string winningPrizeValue;
	public static string rewardValue;
	public static bool enableCloseButton;
	public delegate void OnClickEvent();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	void Awake () {
		descriptionLabel.text = descriptionText;
		winningPrizeLabel.text = winningPrizeValue;
		rewardLabel.text = rewardValue;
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
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked(){
		if(AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		Destroy(transform.root.gameObject);
	}
}
