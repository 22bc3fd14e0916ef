/*
 * Draws a scrollable IMGUI list of buttons and turns a click into animations on animationObject
 * and animationObject2, sometimes with a camera clip on CameraRotate. Most actions start one
 * coroutine per character; each waits its own delay, cross-fades to a clip, waits the clip's
 * length and fades back to that character's idle. Walk and idle choices cross-fade both characters
 * at once.
 */
using UnityEngine;
using System.Collections;

public class ScrollViewButtons: MonoBehaviour {
	public GameObject CameraRotate;
	public GameObject animationObject,animationObject2;
	public GameObject VuKhi;
	public Vector2 begin; //scrollview location
	/// <summary>
	/// Width and height of each button; offset is added below each one as the gap between rows.
	/// </summary>
	public Vector2 size;
	public string[] buttons;
	/// <summary>
	/// show sets how many rows fit in the visible height; selection is rewritten on every OnGUI
	/// call.
	/// </summary>
	public int selection, show = 3;
	public float offset = 5f;
	
	/// <summary>
	/// Scroll position, kept in a field so it survives between OnGUI calls; a local would snap the
	/// list back to the top.
	/// </summary>
	private Vector2 view = Vector2.zero;
	
	/// <summary>
	/// OnGUI runs for several events per frame, so selection is reset to -1 first and only the
	/// event where a button reports a click starts actions. With size (100, 30), offset 5 and show
	/// 3, the view is 125 wide and 35*3+50 = 155 high, the content is 35*n+60 high for n buttons,
	/// and the vertical bar is always shown.
	/// </summary>
	void OnGUI()
	{
		//grabing output of button clicks
		selection = -1;
		//begin scrollview with begin location and size and depending on the buttons we have
		view = GUI.BeginScrollView(new Rect(begin.x, begin.y, size.x + offset + 20f, (size.y + offset) * show + 50f), view, new Rect(0, 0, size.x + offset, (size.y + offset) * buttons.Length + 60), false, true);
		
		//render the buttons, output click to selection
		for(int i = 0; i < buttons.Length; i++)
			if(GUI.Button(new Rect(0, (size.y+offset) * i, size.x, size.y), buttons[i]))
				selection = i;
		
		//end our scrollview
		GUI.EndScrollView();
		
		//play the animations for the selected button
		switch(selection)
		{
		// Cases are indices into buttons, so the entry order set in the Inspector must match them;
		// 34 and indices above 35 match no case and do nothing.
		case 0:
			Debug.Log( "select 0" );
			StartCoroutine(PlayActionMMA1(0f,"Clinch1"));
			StartCoroutine(PlayActionGetHit(0f,"GetHit6"));
			break ;
		// The first character starts at once and the second character's clip follows 0.5 s later.
		case 1:
			StartCoroutine(PlayActionMMA1(0f,"Punch1"));
			StartCoroutine(PlayActionGetHit(0.5f,"GetHit1"));
			break ;
		case 2:
			StartCoroutine(PlayActionMMA1(0f,"Punch2"));
			StartCoroutine(PlayActionGetHit(0.8f,"GetHit1"));
			break ;
		// This pairing drives the second character through the fixed PlayActionMMA2 chain instead
		// of a single clip.
		case 3:
			StartCoroutine(PlayActionMMA1(0f,"Punch3"));
			StartCoroutine(PlayActionMMA2(0.2f,"GetHit2"));
			break ;
		case 4:
			StartCoroutine(PlayActionMMA1(0f,"Punch4"));
			StartCoroutine(PlayActionGetHit(0.4f,"GetHit2"));
			break ;
		case 5:
			StartCoroutine(PlayActionMMA1(0f,"Kick1"));
			StartCoroutine(PlayActionGetHit(0.8f,"GetHit2"));
			break ;
		case 6:
			StartCoroutine(PlayActionMMA1(0f,"Kick2"));
			StartCoroutine(PlayActionGetHit(0.5f,"GetHit1"));
			break ;
		case 7:
			StartCoroutine(PlayActionMMA1(0f,"Kick3"));
			StartCoroutine(PlayActionGetHit(0.5f,"GetHit2"));
			break ;
		case 8:
			StartCoroutine(PlayActionMMA1(0f,"Kick4"));
			StartCoroutine(PlayActionGetHit(0.5f,"GetHit2"));
			break ;
		case 9:
			StartCoroutine(PlayActionMMA1(0f,"Kick5"));
			StartCoroutine(PlayActionGetHit(0.3f,"Block1"));
			break ;
		case 10:
			StartCoroutine(PlayActionMMA1(0f,"Kick6"));
			StartCoroutine(PlayActionGetHit(0.3f,"Block3"));
			break ;
		// The camera clip starts at once, apart from the character delays.
		case 11:
			CameraRotate.GetComponent<Animation>().Play("CameraSubmission1");
			StartCoroutine(PlayActionMMA1(0f,"Submission1"));
			StartCoroutine(PlayActionGetHit(0f,"GetHitSubMission1"));
			break ;
		case 12:
			CameraRotate.GetComponent<Animation>().Play("CameraStunt1");
			// Here the delay falls on the first character, so Stunt1 starts 0.5 s after the second
			// character's Kick4.
			StartCoroutine(PlayActionMMA1(0.5f,"Stunt1"));
			StartCoroutine(PlayActionGetHit(0f,"Kick4"));
			break ;
		case 13:
			CameraRotate.GetComponent<Animation>().Play("CameraCelebrate1");
			StartCoroutine(PlayActionMMA1(0f,"Celebrate1"));
			StartCoroutine(PlayActionGetHit(0f,"Idle2"));
			break ;
		case 14:
			CameraRotate.GetComponent<Animation>().Play("CameraDie1");
			StartCoroutine(PlayActionMMA1(0.4f,"Die1"));
			StartCoroutine(PlayActionGetHit(0f,"Kick6"));
			break ;
		case 15:
			CameraRotate.GetComponent<Animation>().Play("CameraDie2");
			StartCoroutine(PlayActionMMA1(0.4f,"Die2"));
			StartCoroutine(PlayActionGetHit(0f,"Kick4"));
			break ;
		case 16:
			CameraRotate.GetComponent<Animation>().Play("CameraDie3");
			StartCoroutine(PlayActionMMA1(0.7f,"Die3"));
			StartCoroutine(PlayActionGetHit(0f,"Punch2"));
			break ;
		case 17:
			StartCoroutine(PlayActionMMA1(0.4f,"Dodge1"));
			StartCoroutine(PlayActionGetHit(0f,"Punch1"));
			break ;
		case 18:
			StartCoroutine(PlayActionMMA1(0.6f,"Dodge2"));
			StartCoroutine(PlayActionGetHit(0f,"Punch2"));
			break ;
		case 19:
			StartCoroutine(PlayActionMMA1(0.3f,"Dodge3"));
			StartCoroutine(PlayActionGetHit(0f,"Kick4"));
			break ;
		case 20:
			StartCoroutine(PlayActionMMA1(0.2f,"Block1"));
			StartCoroutine(PlayActionGetHit(0f,"Kick5"));
			break ;
		case 21:
			StartCoroutine(PlayActionMMA1(0.2f,"Block2"));
			StartCoroutine(PlayActionGetHit(0f,"Kick6"));
			break ;
		case 22:
			StartCoroutine(PlayActionMMA1(0.2f,"Block3"));
			StartCoroutine(PlayActionGetHit(0f,"Punch4"));
			break ;
		// These cross-fades start no coroutine; one still running from an earlier click will later
		// fade its character to idle over this clip.
		case 23:
			animationObject.GetComponent<Animation>().CrossFade("Idle2",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("Idle1",0.7f);
			break ;
		case 24:
			animationObject.GetComponent<Animation>().CrossFade("Idle1",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("Idle2",0.7f);
			break ;
		case 25:
			animationObject.GetComponent<Animation>().CrossFade("WalkForward1",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("WalkForward1",0.7f);
			break ;
		case 26:
			animationObject.GetComponent<Animation>().CrossFade("WalkBackward1",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("WalkBackward1",0.7f);
			break ;
		case 27:
			animationObject.GetComponent<Animation>().CrossFade("WalkRightward",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("WalkRightward",0.7f);
			break ;
		case 28:
			animationObject.GetComponent<Animation>().CrossFade("WalkLeftWard1",0.7f);
			animationObject2.GetComponent<Animation>().CrossFade("WalkLeftWard1",0.7f);
			break ;
		// Roles swap: the first character plays the hit reaction after a delay and the second
		// plays the attack at once.
		case 29:
			StartCoroutine(PlayActionMMA1(0.5f,"GetHit1"));
			StartCoroutine(PlayActionGetHit(0f,"Kick2"));
			break ;
		case 30:
			StartCoroutine(PlayActionMMA1(0.5f,"GetHit2"));
			StartCoroutine(PlayActionGetHit(0f,"Kick3"));
			break ;
		case 31:
			StartCoroutine(PlayActionMMA1(0.4f,"GetHit3"));
			StartCoroutine(PlayActionGetHit(0f,"Kick4"));
			break ;
		case 32:
			StartCoroutine(PlayActionMMA1(0f,"GetHit6"));
			StartCoroutine(PlayActionGetHit(0f,"Clinch1"));
			break ;
		case 33:
			CameraRotate.GetComponent<Animation>().Play("CameraSubmission1");
			StartCoroutine(PlayActionMMA1(0f,"GetHitSubMission1"));
			StartCoroutine(PlayActionGetHit(0f,"Submission1"));
			break ;
		case 35:
			Debug.Log( "select 1" );
			break ;
		}
	}
	
	//a coroutine to play getHit animations
	IEnumerator PlayActionGetHit (float inputTime,string animationName){
		yield return new WaitForSeconds (inputTime);
		animationObject2.GetComponent<Animation>().CrossFade (animationName);
		// A name missing from the Animation gives null here, so reading length throws and the fade
		// back to Idle2 never runs.
		yield return new WaitForSeconds (animationObject2.GetComponent<Animation>()[animationName].length);
		animationObject2.GetComponent<Animation>().CrossFade ("Idle2",0.5f);
	}
	
	//a coroutine to play MMA animations
	IEnumerator PlayActionMMA1 (float inputTime,string animationName){
		// Same pattern as PlayActionGetHit for the first character, ending on Idle1 with the
		// default cross-fade time.
		yield return new WaitForSeconds (inputTime);
		animationObject.GetComponent<Animation>().CrossFade (animationName);
		yield return new WaitForSeconds (animationObject.GetComponent<Animation>()[animationName].length);
		animationObject.GetComponent<Animation>().CrossFade ("Idle1");
		
	}
	
	//a coroutine to play MMA animation #2
	IEnumerator PlayActionMMA2 (float inputTime,string animationName){
		// A fixed chain: the clip, Dodge3 after 0.5 s, Dodge2 0.6 s later, GetHit2 0.8 s later and
		// Idle2 0.9 s after that, 2.8 s in all; with case 3's 0.2 s delay Idle2 begins 3.0 s after
		// the click.
		yield return new WaitForSeconds (inputTime);
		animationObject2.GetComponent<Animation>().CrossFade (animationName);
		yield return new WaitForSeconds (0.5f);
		animationObject2.GetComponent<Animation>().CrossFade ("Dodge3",0.5f);
		yield return new WaitForSeconds (0.6f);
		animationObject2.GetComponent<Animation>().CrossFade ("Dodge2",0.2f);
		yield return new WaitForSeconds (0.8f);
		// Play switches to GetHit2 without blending, unlike the cross-fades around it.
		animationObject2.GetComponent<Animation>().Play ("GetHit2");
		yield return new WaitForSeconds (0.9f);
		animationObject2.GetComponent<Animation>().CrossFade ("Idle2",0.4f);
	}
}
