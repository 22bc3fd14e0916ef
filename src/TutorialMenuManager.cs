/*
 * Runs a timed, step-by-step boxing tutorial: each start method shows one move's button or widget
 * and prompt and records the step in state, and the matching Performed method hides them, praises
 * the player and schedules the next start by name after delayBetweenNextAction seconds. The order
 * is jab, cross, upper cut left, upper cut right, hook right, hook left, double tap, then the
 * power-hit combo, closing messages and the close button. The Performed methods read state only to
 * decide whether to run. Each prompt is written as English text and then localized through the
 * label's UILocalize key.
 */
using System;
using UnityEngine;

public class TutorialMenuManager : MonoBehaviour {

	public GameObject crossButton;
	public GameObject leftJabButton;
	public GameObject upperCutRightWidget;
	public GameObject upperCutLeftWidget;
	public GameObject hookRightWidget;
	public GameObject hookLeftWidget;
	public GameObject doubleTapWidget;
	public GameObject comboButton;
	public GameObject closeButton;
	public GameObject leftActionButton;
	public GameObject rightActionButton;

	public UILabel instructionLabel;
	public GameObject InstructionBar;
	public GameObject ActionButtons;


	private TutorialState state;
	/// <summary>
	/// Seconds between a completed move and the next prompt; passed to Invoke as a float, and
	/// doubled before the instruction panel is hidden.
	/// </summary>
	private int delayBetweenNextAction = 3;

	void Awake() 
	{
		crossButton.SetActive(false);
		leftJabButton.SetActive(false);
		upperCutRightWidget.SetActive(false);
		upperCutLeftWidget.SetActive(false);
		hookRightWidget.SetActive(false);
		hookLeftWidget.SetActive(false);
		doubleTapWidget.SetActive(false);

		leftActionButton.SetActive(false);
		rightActionButton.SetActive(false);

		comboButton.gameObject.SetActive(false);

		// Invoke looks the method up by name, so renaming startForJab breaks the whole chain
		// without a compile error; the first prompt appears 6 seconds after load.
		Invoke("startForJab",6.0f);
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		// With the key set to the English text, reloading the current language lets UILocalize
		// swap in the translation; every later prompt repeats this pair right after assigning
		// text.
		Localization.LoadAndSelect(Localization.language);
	}

	/// <summary>
	/// First step; shows only the left action button with the jab marker.
	/// </summary>
	void startForJab()
	{
		state = TutorialState.JAB;
		leftActionButton.SetActive(true);
		leftJabButton.SetActive(true);
		instructionLabel.text = "Tap, To Perform Jab!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	public void jabPerformed()
	{
		// The guard blocks only the listed states; any other state, including JAB itself, lets the
		// jab through.
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP)
			return;
		leftJabButton.SetActive(false);
		leftActionButton.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		// state stays JAB until startForCross runs 3 seconds later.
		Invoke("startForCross",delayBetweenNextAction);
	}
	void startForCross()
	{
		state = TutorialState.CROSS;
		rightActionButton.SetActive(true);
		crossButton.SetActive(true);
		instructionLabel.text = "Tap, To Perform Cross!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void crossPerformed()
	{
		// Mirrors jabPerformed for the right hand: a cross is ignored during the right-hand swipe
		// steps, the double tap and after finishing.
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
			return;
		
		rightActionButton.SetActive(false);
		crossButton.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		animateLabel ();
		Invoke("startForUpperCutLeft",delayBetweenNextAction);
	}
	void startForUpperCutLeft()
	{
		state = TutorialState.UPPER_CUT_LEFT;
		leftActionButton.SetActive(true);
		upperCutLeftWidget.SetActive(true);
		instructionLabel.text = "Swipe, To Perform Upper Cut Left!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void upperCutLeftPerformed()
	{
		// Blocks JAB here, so a left tap meant as a jab is not also counted as the left upper cut.
		if (state == TutorialState.FINISHED || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP)
			return;
		leftActionButton.SetActive(false);
		upperCutLeftWidget.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		Invoke("startForUpperCutRight",delayBetweenNextAction);
	}
	/// <summary>
	/// Steps alternate sides: each start enables only the action button on its own side, except the
	/// double tap, which needs both.
	/// </summary>
	void startForUpperCutRight()
	{
		state = TutorialState.UPPER_CUT_RIGHT;
		rightActionButton.SetActive(true);
		upperCutRightWidget.SetActive(true);
		instructionLabel.text = "Swipe, To Perform Upper Cut Right!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void upperCutRightPerformed()
	{
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
			return;

		rightActionButton.SetActive(false);
		upperCutRightWidget.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		// After the right upper cut the right side continues with the hook, before the left hook.
		Invoke("startForHookRight",delayBetweenNextAction);
	}
	void startForHookRight()
	{
		state = TutorialState.HOOK_RIGHT;
		rightActionButton.SetActive(true);
		hookRightWidget.SetActive(true);
		instructionLabel.text = "Swipe, To Perform Hook Right!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void hookRightPerformed()
	{
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.CROSS || state == TutorialState.DOUBLE_TAP)
			return;

		rightActionButton.SetActive(false);
		hookRightWidget.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		animateLabel ();
		Invoke("startForHookLeft",delayBetweenNextAction);
	}
	void startForHookLeft()
	{
		state = TutorialState.HOOK_LEFT;
		leftActionButton.SetActive(true);
		hookLeftWidget.SetActive(true);
		instructionLabel.text = "Swipe, To Perform Hook Left!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void hookLeftPerformed()
	{
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.DOUBLE_TAP)
			return;

		leftActionButton.SetActive(false);
		hookLeftWidget.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		Invoke("startForDoubleTapPunch",delayBetweenNextAction);
	}
	void startForDoubleTapPunch()
	{
		// Both action buttons are shown because the double punch uses either side.
		state = TutorialState.DOUBLE_TAP;
		leftActionButton.SetActive(true);
		rightActionButton.SetActive(true);
		doubleTapWidget.SetActive(true);
		instructionLabel.text = "Double Tap, To Perform Double Punch!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
	void doubleTapPerformed()
	{
		// Blocks every single-move step and FINISHED, so it runs only in DOUBLE_TAP (or the unused
		// COMBO).
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.HOOK_RIGHT || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.UPPER_CUT_RIGHT)
			return;
		
		rightActionButton.SetActive(false);
		leftActionButton.SetActive(false);
		doubleTapWidget.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		// FINISHED during the 3-second gap makes both doubleTapPerformed and comboPerformed return
		// early until startCombo runs.
		state = TutorialState.FINISHED;
		Invoke("startCombo",delayBetweenNextAction);
	}
	void startCombo()
	{
		// Reuses DOUBLE_TAP rather than a combo state, because comboPerformed's guard lets
		// DOUBLE_TAP through; with FINISHED here the combo button would do nothing.
		state = TutorialState.DOUBLE_TAP;
		leftActionButton.SetActive(false);
		rightActionButton.SetActive(false);
		doubleTapWidget.SetActive(false);
		comboButton.gameObject.SetActive(true);
		instructionLabel.text = "Tap this button to perform a Power hit !";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
	}
	void comboPerformed()
	{
		// Same deny-list as doubleTapPerformed, so only DOUBLE_TAP (set by startCombo) reaches the
		// body.
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.HOOK_RIGHT || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.UPPER_CUT_RIGHT)
			return;
		
		rightActionButton.SetActive(false);
		leftActionButton.SetActive(false);
		doubleTapWidget.SetActive(false);
		comboButton.gameObject.SetActive(false);
		instructionLabel.text = "Great!!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel ();
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		// Set again to FINISHED so repeated combo presses during the closing messages are ignored.
		state = TutorialState.FINISHED;
		Invoke("endOfTutorialMessage",delayBetweenNextAction);
	}
	void endOfTutorialMessage ()
	{
		// Clears both combo flags, then re-enables both action buttons with no move widget,
		// leaving the player free to punch.
		GetComponent<ActionSwipeListener> ().playingCombo = false;
		GameConstants.ComboCheck = false;
		instructionLabel.text = "Thats it for NOW !!!";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		leftActionButton.SetActive(true);
		rightActionButton.SetActive(true);
		Invoke ("displayPracticeMessage",delayBetweenNextAction);
	}
	void displayPracticeMessage ()
	{
		instructionLabel.text = "Do some practice and get your hands on";
		//hack
		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		closeButton.SetActive(true);
		// The practice message stays 6 seconds (3 × 2) before the panel is hidden.
		Invoke ("distroyInstructionPanel",delayBetweenNextAction*2);
	}
	void distroyInstructionPanel()
	{
		// Hides the label's parent, so everything under that parent disappears along with the
		// prompt, while this object and its buttons remain.
		instructionLabel.gameObject.transform.parent.gameObject.SetActive (false);
	}

	void animateLabel()
	{
	}
	public void closeButtonCliced()
	{
		// Destroy takes effect at the end of the frame, so the unlock and scene load below still
		// run.
		Destroy (transform.root.gameObject);
		// Marks the tutorial done; UserProfileData checks this same "Tutorial" unlock to choose
		// where to go after saving a profile.
		GameConstants.unlockItem("Tutorial");
		ControllerScript.LoadMainMenuScene();
	}
	public void settingButtonCliced()
	{
		Instantiate(PrefabsContainer.instance.SettingsMenu);
	}

	/// <summary>
	/// Declaration order differs from play order (left upper cut and right hook come first in
	/// play); only equality is tested, so the order here carries no meaning.
	/// </summary>
	private enum TutorialState
	{
		JAB,
		CROSS,
		UPPER_CUT_RIGHT,
		UPPER_CUT_LEFT,
		HOOK_RIGHT,
		HOOK_LEFT,
		DOUBLE_TAP,
		COMBO,
		FINISHED
	}
        
}
