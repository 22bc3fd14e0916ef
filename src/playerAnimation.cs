/*
 * Drives the player fighter's animations through a Unity Animator, using bool parameters (attack,
 * impact, dodge, GetUp, postMatch and others) to start moves and the float "BlendValue" to choose
 * the variant. Other scripts call the public methods to start an attack, block, impact, round or
 * post-match move. Update then reads layer 0's normalized time each frame to end those moves, set
 * playerMovement.canMove and toggle the shared GameConstants combo flags. While
 * GameConstants.ComboCheck is true, stopAnimation leaves every bool set, so all stops wait for the
 * combo window to close. Impacts play clips when sound is on and spawn hit-effect prefabs loaded
 * by number from Resources.
 */
using UnityEngine;
using System.Collections;


public class playerAnimation : MonoBehaviour
{
	/// <summary>
	/// Reset to 0 in Start and again three seconds after Uncovered runs.
	/// </summary>
	public static int totalPunchDefended;
	bool isDead = false;
	string impactType;
	public bool walking = false;
	private bool canWalk = true;
	public AudioClip attackDodged;
	public AudioClip recievedLeftPunch;
	public AudioClip recievedRightPunch;

	//Timer 
	float finishTime = 0;
	/// <summary>
	/// Static and shared: the first block in Defended sets it, and Uncovered clears it.
	/// </summary>
	public static bool isCovered = false;
	public Animator animator;

	[HideInInspector]
	private AnimatorStateInfo animationState;

	/// <summary>
	/// Name of the Animator bool this script last turned on. Update clears it once its state passes
	/// 90%, and most play methods stop it before starting another.
	/// </summary>
	public string currentAnimation;
	AiAnimation aiAnimationScript;

	//Singleton Implementation
	public static playerAnimation Share;

	/// <summary>
	/// Copy of GameConstants.ComboCheck, refreshed at the start of every Update.
	/// </summary>
	public bool gameConstantComboCheck;
	public bool HitDamage;
	public bool hitOnPlayer;
	public bool hitOnEnemy;
	public bool isIdle;
	public bool gettingUp;
	/// <summary>
	/// delayComboEnd, waitAfterCombo and waitDone form the timer that keeps a knocked-down player
	/// still before GetUp. Start sets waitAfterCombo to one second.
	/// </summary>
	private bool delayComboEnd;
	private float waitAfterCombo;
	private float waitDone;

	/// <summary>
	/// Awake runs before any Start, so Share points at this instance before other scripts' Start
	/// methods look it up.
	/// </summary>
	public void Awake ()
	{
		Share = this;
	}

	// Use this for initialization
	public void Start () {
		
		isCovered = false;
		totalPunchDefended = 0;
		waitAfterCombo = 1.0f;
		// Looks for an Animator on this object and its children, and logs an error if none is
		// found.
		animator = GetComponentInChildren<Animator>();
		if (animator == null) {
			animator = GetComponentInChildren<Animator>();
			if(animator == null)
				Debug.LogError("Could not find the player animator");
		}

		animator.SetBool ("impact", false);
		// Needs an object tagged OponentTeam that carries AiAnimation. ImpactAnimation asks it
		// whether the opponent is punching.
		aiAnimationScript = GameObject.FindGameObjectWithTag("OponentTeam").GetComponent<AiAnimation>();
	}

	//Player animation
	public void Sprint(bool sp){
		// true gives 2 and false gives 1.
		float sprint = sp ? 2 : 1;
		animator.SetFloat ("Sprint", sprint);
	}

	public void Walk(float w){
		// After Walk_Stop and before Walk_Start, the speed is forced to 0 whatever w is.
		if (canWalk) {
			animator.SetFloat ("Walk", w);
		} else {
			animator.SetFloat("Walk",0f);
		}
	}

	public void Walk_Stop(){
		canWalk = false;
		animator.SetFloat("Walk",0f);
	}
	public void Walk_Start(){
		canWalk = true;
	}
	public void Horizontal_Walk(float wlk){
		// The blend is twice the walk value: wlk 0.5 gives Walk Blend 1.0 and Walk 0.5. canWalk is
		// not checked here.
		animator.SetFloat ("Walk Blend", wlk * 2);
		Debug.Log ("Setting value of walk to :" + wlk.ToString());
		animator.SetFloat ("Walk", wlk);
	}

	public void Vertical_Walk(float wlk)
	{
		animator.SetFloat ("Walk Blend", wlk);
		animator.SetFloat ("Walk", wlk);
	}

	public void playAnimation(string name)
	{
		animator.SetBool (name, true);
	}

	/// <summary>
	/// While the combo window is open, the bool stays set. Update retries its own stops on later
	/// frames, but other callers' requests are dropped.
	/// </summary>
	public void stopAnimation(string name)
	{
		if (GameConstants.ComboCheck) {
			Debug.Log ("Returning control because combo check is enabled");
			return;
		
		}

		animator.SetBool (name, false);
	}

	public void stopAllAnimations()
	{
		animator.SetBool("impact",false);
		animator.SetBool("attack", false);
		animator.SetBool("dodge", false);
		animator.SetBool("walking", false);
		animator.SetBool("idle", true);
	}
	
	public void StopAllAnimations_ForDeath()
	{
		animator.SetBool("impact",true);
		animator.SetBool("attack", false);
		animator.SetBool("dodge", false);
		animator.SetBool("walking", false);
		animator.SetBool("idle", false);
	}
	
	// Update is called once per frame
	public void Update () 
	{
		animationState = animator.GetCurrentAnimatorStateInfo(0);
		gameConstantComboCheck = GameConstants.ComboCheck;

		// Combo window: attack is on with BlendValue 7 or above (Combo_1 to Combo_7, or 14 for
		// chair/table) and the clip is under 90% played. The else-if only runs from 0.9 on, since
		// the first branch takes everything below it. At 0.89 the window opens and movement
		// freezes; at 0.95 it closes and the combo click is cleared.
		if (animator.GetBool ("attack") && animator.GetFloat ("BlendValue") >= 7 && animationState.normalizedTime < 0.9f) {

			GameConstants.ComboCheck = true;
			GameConstants.EnemyComboStatus = false;
			playerMovement.canMove = false;
			
		
		} else if (animator.GetBool("attack") && animator.GetFloat ("BlendValue") >= 7 && animationState.normalizedTime > 0.88f) {

			GameConstants.ComboButtonClicked = false;
			GameConstants.ComboCheck = false;
			playerMovement.canMove = true;
		} else {

			GameConstants.ComboCheck = false;
		}





		// finishTime counts time with attack on. Once it passes 0.8 s, or 3.2 s while the combo
		// window is open, the attack bool is asked to stop and the timer resets either way.
		if (animator.GetBool ("attack") ){

			finishTime += Time.deltaTime;
			// Timer for stopping the combo

			float blockingTime = GameConstants.ComboCheck ? 3.2f : 0.8f;
			
			if (finishTime > blockingTime) {

				stopAnimation ("attack");
				finishTime = 0;
			}
	
		} else {
		
			// When no attack is on, the shared combat state is put back to Default_State every
			// frame.
			playerCombat.playerCurrentState = playerCombat.playerState.Default_State;
		}

		// Impact is left out here so the block below can hold a knockdown before clearing it.
		if (animationState.IsName (currentAnimation) && animationState.normalizedTime >0.9f && currentAnimation != "impact") {
			finishTime = 0;
			stopAnimation (currentAnimation);
			
		}


		if (animator.GetBool ("impact") && animationState.normalizedTime > 0.6f ){


			float value = animator.GetFloat ("BlendValue");

			if(value == 7 || value == 9 || value == 10 || value ==13 )
			{
				playerMovement.canMove =true;
				Debug.Log("Impact Animation and time > 0.6 || Turning Can move to true");
			}
			else if(value <= 7)
			{
				playerMovement.canMove =true;
			}
		}
		
		if(animator.GetBool("dodge") && animationState.normalizedTime > 0.6f )
		{
			
			playerMovement.canMove =true;
			
		}
		
		
		
		// canMove is recomputed from these five bools every frame, so it overrides the values set
		// above in the same frame. Only the combo delay and the early return below can still
		// change it.
		if ( !animator.GetBool ("dodge") && !animator.GetBool ("impact") && !animator.GetBool ("attack") && !animator.GetBool ("GetUp") && !animator.GetBool ("PickUp")) {
		
			playerMovement.canMove = true;
			
		} else {
			
			playerMovement.canMove = false;
		}


		// Past 70% of the impact clip, BlendValue 9, 10 or 13 ends the impact at once and returns,
		// skipping the rest of Update for this frame. Other values above 7 (8, 11, 12) start the
		// knockdown delay, and values of 7 or less clear the impact.
		if (animationState.IsName ("impact") && animationState.normalizedTime > 0.7f) {

			if (animator.GetFloat ("BlendValue") > 7 && !animator.GetBool ("GetUp") ) {

				float combotype = animator.GetFloat("BlendValue");

				if(combotype ==9 || combotype == 10 || combotype ==13)
				{
				stopAnimation ("impact");
				playerMovement.canMove = true;
				return;
				}
				delayComboEnd = true;
				gettingUp = true;
				Debug.Log ("Delay Starts");
			} else {
				
				stopAnimation ("impact");
				
			}
		}

		// With waitAfterCombo at 1.0, about 60 frames at 60 fps hold canMove false. Then GetUp
		// turns on with GetUpValue 0 or 1, since the int Range excludes its maximum. Once GetUp is
		// on, the check above falls to its else branch and clears impact.
		if(delayComboEnd && waitDone < waitAfterCombo)
		{
			waitDone += Time.deltaTime;
			playerMovement.canMove = false;

		}else if(delayComboEnd && waitDone >= waitAfterCombo)
		{
			Debug.Log ("Delay Ends");
			waitDone = 0.0f;
			delayComboEnd= false;

			animator.SetBool ("GetUp", true);
			animator.SetFloat ("GetUpValue", UnityEngine.Random.Range(0,2));
			
			stopAnimation ("impact");
			
		}


		if (GameObject.FindGameObjectWithTag ("OponentTeam") != null) {


			
		}

		//had to do it from here. these parameters are updating themselves somewhere
		if (isDead) {
		
			stopAnimation ( currentAnimation);
			animator.SetFloat ("PostMatch",1.5f);
			playAnimation ("postMatch");
			GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("playPlayerDeathSound");
			
			if(animationState.IsName ("death"))
			{
				Debug.Log("muerte animation playing");
				this.enabled = false; // disable this script
			}else{
				Debug.Log("muerte animation forcefully");
				stopAnimation ( currentAnimation);
				animator.SetFloat ("PostMatch",1.5f);
				playAnimation ("postMatch");
				this.enabled = false;
			}
		}

	}

	/// <summary>
	/// Invoke calls StopGetUpAnimation by name after 0.5 s when getting up, and the call is
	/// immediate otherwise.
	/// </summary>
	public void stopGetUp()
	{

		if (this.gettingUp) {
						stopAnimation ("GetUp");
						Invoke ("StopGetUpAnimation", 0.5f);

			} else {
						StopGetUpAnimation();
			}

	}

	/// <summary>
	/// Always frees movement. If the player is not getting up, the request goes to the opponent's
	/// AiAnimation instead.
	/// </summary>
	public void StopGetUpAnimation()
	{
		playerMovement.canMove = true;

	

		if (this.gettingUp) {
				gettingUp = false;
				stopAnimation ("GetUp");
				Debug.Log ("Getting Up Ends");
		} else {
			
			
				AiAnimation.Share.stopGetUp();
		}

	}
	/// <summary>
	/// Skipped while the entry state already plays; otherwise entry starts with BlendValue 0.
	/// </summary>
	public void playWarmUpAnimation()
	{
		if (this.animationState.IsName ("entry")) {

			return;
				} 

		currentAnimation = "entry";
		playAnimation (currentAnimation);
		animator.SetFloat("BlendValue", 0.0f);
		playAnimation("entry");

	}

	/// <summary>
	/// Skipped while walking plays. It clears the combat bools (subject to the combo guard) and
	/// starts walking with BlendValue 1.
	/// </summary>
	public void playRoundBreakAnimation()
	{
	
		if (animationState.IsName("walking"))
			return;
	
		stopAnimation (currentAnimation);
		stopAnimation ("attack");
		stopAnimation ("impact");
		stopAnimation ("dodge");
		currentAnimation = "walking";
		playAnimation("walking");
		animator.SetFloat ("BlendValue", 1.0f);
		playAnimation (currentAnimation);

	}

	/// <summary>
	/// Victory uses BlendValue 0 and defeat uses 0.5. Victory() and death set the separate
	/// PostMatch float instead.
	/// </summary>
	public void playRoundVictoryAnimation()
	{	
		if(animationState.IsName("postMatch"))
			return;
		
		stopAnimation(currentAnimation);
		animator.SetFloat("BlendValue",0.0f);
		playAnimation("postMatch");
	}

	public void tauntAnimation()
	{

		if (animationState.IsName ("taunt"))
			return;

		stopAnimation(currentAnimation);
		currentAnimation = "taunt";
		playAnimation(currentAnimation);
		animator.SetFloat("BlendValue",1.0f);
		playAnimation (currentAnimation);
		

	}

	public void playRoundDefeatAnimation()
	{
		if(animationState.IsName("postMatch"))
			return;
		
		stopAnimation(currentAnimation);
		animator.SetFloat("BlendValue",0.5f);
		playAnimation("postMatch");
	}
	
	/// <summary>
	/// Only runs when the AI is not breathing. A negative CharacterController z-velocity gives
	/// BlendValue 0 and a positive one gives 1. Zero velocity, or not walking, falls to
	/// playIdleAnimation, which has an empty body.
	/// </summary>
	public void playNonCombatAnimations()
	{
		if (AiScript.enemyCurrentState != AiScript.enemyState.breathing) {
		
		
			if(walking)
			{
				CharacterController controller = this.GetComponent<CharacterController>();
				
				//forward
				if(controller.velocity.z < 0.0f)
				{
					currentAnimation = "walking";
					animator.SetFloat("BlendValue",0.0f);
					playAnimation(currentAnimation);
				}
				else if(controller.velocity.z > 0.0f)  //backward
				{
					currentAnimation = "walking";
					animator.SetFloat("BlendValue",1.0f);
					playAnimation(currentAnimation);
					
				}else
				{
					playIdleAnimation();
				}
				
				
			}else
			{
				playIdleAnimation();
			}
		
		}

	}

	public void playIdleAnimation()
	{
			
	}

	public void resetAnimation()
	{
		if (animationState.IsName ("walking"))
			stopAnimation ("walking");
		
	}

	/// <summary>
	/// Ignored while either fighter's combo runs. Names map to BlendValue 0 to 14, and an unknown
	/// name keeps the previous value. Combo_3, for example, sets 9, which Update then treats as a
	/// combo window.
	/// </summary>
	public void Attack(string attackType)
	{
		if (GameConstants.EnemyComboStatus)
			return;

		if(GameConstants.ComboCheck)
			return;

		Debug.Log ("Attack called for type: " + attackType);

		stopAnimation (currentAnimation);
		
		if(attackType == "cross")
		{
			animator.SetFloat ("BlendValue", 0.0f);
		}else if(attackType == "jab")
		{
			animator.SetFloat ("BlendValue", 1.0f);
		}else if(attackType == "uppercutleft")
		{
			animator.SetFloat ("BlendValue", 2.0f);
		}else if(attackType == "uppercutright")
		{
			animator.SetFloat ("BlendValue", 3.0f);
		}else if(attackType == "hook_left")
		{
			animator.SetFloat ("BlendValue", 4.0f);
		}else if(attackType == "hook_Right")
		{
			animator.SetFloat ("BlendValue", 5.0f);
		}else if(attackType == "double_punch")
		{
			animator.SetFloat ("BlendValue", 6.0f);
		}else if(attackType == "Combo_1"){
			
			animator.SetFloat ("BlendValue", 7.0f);
		} else if (attackType == "Combo_2") {
			
			animator.SetFloat ("BlendValue", 8.0f);
		} else if (attackType == "Combo_3") {
			
			animator.SetFloat ("BlendValue", 9.0f);
		} else if (attackType == "Combo_4") {
			
			animator.SetFloat ("BlendValue", 10.0f);
		}else if (attackType == "Combo_5") {
			
			animator.SetFloat ("BlendValue", 11.0f);
		}else if (attackType == "Combo_6") {
			
			animator.SetFloat ("BlendValue", 12.0f);
		}else if (attackType == "Combo_7") {
			
			animator.SetFloat ("BlendValue", 13.0f);
		}


		else if(attackType == "chair" || attackType == "table")
		{
			animator.SetFloat ("BlendValue", 14.0f);
		}





		// Resetting finishTime restarts Update's attack timeout. The parameter is reused to hold
		// the Animator bool name.
		finishTime = 0;
		attackType = "attack";
		playAnimation (attackType);
		currentAnimation = attackType;
	}
	
	
	/// <summary>
	/// Uses the legacy Animation component, not the Animator. block_1 marks the player covered. Any
	/// other block stops all legacy clips, blends the new one in and starts Uncovered.
	/// </summary>
	public void Defended(string attackType)
	{
		if (attackType == "block_1") {
			//If first block Then start the timer
			GetComponent<Animation> ().Blend (attackType, 1.0f, 0.1f);
			isCovered = true;
		} else {
			GetComponent<Animation> ().Stop ();
			GetComponent<Animation> ().Blend (attackType, 1.0f, 0.1f);
			StartCoroutine (Uncovered ());
		}
	}

	/// <summary>
	/// Hits that arrive after Dead() are ignored.
	/// </summary>
	public void Impact(string hitType) {
				impactType = hitType;
				if (!isDead) {
						StartCoroutine (ImpactAnimation (impactType));
				}
	}
	
	public void Victory()
	{
		stopAnimation (currentAnimation);

		animator.SetFloat ("PostMatch", 1.0f);
		playAnimation ("postMatch");
	}
	
	
	
	/// <summary>
	/// Reacts only while the opponent's attack bool is on. Single punches wait 0.2 to 0.35 s before
	/// their sound. Combos start PlayComboSound alongside and go straight on. An unmatched type
	/// leaves impactNo at 0, the same as cross.
	/// </summary>
	public IEnumerator ImpactAnimation(string impactType)
	{
		int impactNo = 0;
		
		if(aiAnimationScript.isPlayingPunchAnimation())
		{
			stopAnimation ("impact");
			stopAnimation (currentAnimation);

			//Cross
			if (impactType == "cross") {
				yield return new WaitForSeconds(0.2f);
				
				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				impactNo = 0;

			}
			

			if (impactType == "jab") {
				yield return new WaitForSeconds(0.2f);
				
				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
				impactNo = 1;
			}


			//Uppercut Left
			if (impactType == "uppercutleft" ) {
				yield return new WaitForSeconds(0.25f);
				
				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				
				impactNo = 2;
			}

			//Uppercutright 
			if (impactType == "uppercutright") {
				yield return new WaitForSeconds(0.25f);

				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				
				impactNo = 3;
			}

			//Hook_Left
			if (impactType == "hook_left") {
				yield return new WaitForSeconds(0.25f);

				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				
				impactNo = 4;
			}

			//Hook_Right
			if (impactType == "hook_Right") {
				yield return new WaitForSeconds(0.25f);

				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				impactNo = 5;
			}

			if(impactType == "double_punch")
			{
				yield return new WaitForSeconds(0.35f);
				//If sound is On
				if(GameConstants.isSoundOn())
					GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				
				impactNo = 6;
			}


			if (impactType == "Combo_1") {

				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 7;
			}


			if(impactType == "Combo_2")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 8;
			}

			if(impactType == "Combo_3")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 9;
			}
			if(impactType == "Combo_4")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 10;
			}

			if(impactType == "Combo_5")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 11;
			}

			if(impactType == "Combo_6")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 12;
			}

			if(impactType == "Combo_7")
			{
				StartCoroutine(PlayComboSound(impactType));
				InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
				impactNo = 13;
			}

			HitDamage = true;
			animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation,true);

			yield return new WaitForSeconds(0.25f);
			// Maps the impact number to an effect prefab: above 8 becomes 5 and 8 becomes 7, while
			// other numbers stay. Combo_4 (10) loads HitEffect5, Combo_2 (8) loads HitEffect7 and
			// jab (1) loads HitEffect1.
			impactNo = impactNo > 8 ? 5 : (impactNo == 8 ? 7 : impactNo);

			punchEffects(impactNo);

		}
		
		
		
	}

	/// <summary>
	/// Each combo has its own timing for one or two HitEffect7 spawns, followed by the right-punch
	/// clip. Combo_2 waits 0.1 s, spawns, waits 1 s, then spawns and plays the sound, about 1.1 s
	/// in all. An unmatched name does nothing.
	/// </summary>
	public IEnumerator PlayComboSound(string comboType)
	{
		Debug.Log ("Playing Combo sound");
		switch (comboType) {

		case "Combo_1":

			Debug.Log("Combo Sound for Combo_1 ");
			punchEffects (7);
			yield return new WaitForSeconds(0.5f);
			punchEffects(7);
			if(GameConstants.isSoundOn())
				GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;

			
		case "Combo_2":
			Debug.Log("Combo Sound for Combo_2 ");
			yield return new WaitForSeconds(0.1f);
			punchEffects (7);
			yield return new WaitForSeconds(1f);
			punchEffects(7);
			if(GameConstants.isSoundOn())
				GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;

		case "Combo_3":
			Debug.Log("Combo Sound for Combo_3 ");
			yield return new WaitForSeconds(0.1f);
			punchEffects (7);
			yield return new WaitForSeconds(0.6f);

			punchEffects(7);
			if(GameConstants.isSoundOn())
				GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;

		case "Combo_4":
			Debug.Log("Combo Sound for Combo_4 ");
			yield return new WaitForSeconds(0.35f);
			punchEffects (7);
			yield return new WaitForSeconds(0.6f);
			
			punchEffects(7);
			if(GameConstants.isSoundOn())
			GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;

		case "Combo_5":

			Debug.Log("Combo Sound for Combo_5 ");
			yield return new WaitForSeconds(0.3f);
			punchEffects (7);
			if(GameConstants.isSoundOn())
			GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;
	
		case "Combo_6":

			Debug.Log("Combo Sound for Combo_6 ");
			yield return new WaitForSeconds(0.45f);
			punchEffects (7);
			yield return new WaitForSeconds(0.3f);
			punchEffects (7);
			if(GameConstants.isSoundOn())
			GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;

		case "Combo_7":

			Debug.Log("Combo Sound for Combo_7 ");
			punchEffects (7);
			yield return new WaitForSeconds(1.1f);
			punchEffects(7);
			if(GameConstants.isSoundOn())
			GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				break;
		}


	}

	/// <summary>
	/// Applies causedDamage to whichever target flag is set, checking the player first, and clears
	/// that flag so a hit counts once. With neither flag set, only wasCombo is stored.
	/// </summary>
	public void DamageDone(bool isCombo)
	{
		wasCombo = isCombo;
		
		if (hitOnPlayer) {
			hitOnPlayer = false;
			playerStatus.instance.Damage (causedDamage);
		} else if (hitOnEnemy) {
			hitOnEnemy = false;
			AiScript.instance.LoseLife (causedDamage);
		} 
	}

	public bool wasCombo;
	public float causedDamage;
	void bloodStrain()
	{
	
	}
	
	/// <summary>
	/// The dodge mapping differs from Attack: jab 1→2, cross 0→1, and both uppercuts and
	/// double_punch 0. Unknown types keep the previous blend. Dodge is turned on directly, so the
	/// combo guard in stopAnimation does not block it.
	/// </summary>
	public void Block (string hitType)
	{
		if (!isDead) {
			string dodge = "dodge";

			//Play attack Dodged Sound
			if(GameConstants.isSoundOn()){
				GetComponent<AudioSource>().PlayOneShot(attackDodged);
			}

			if(hitType == "jab")
				animator.SetFloat("BlendValue",2.0f);

			if(hitType == "cross")
				animator.SetFloat("BlendValue",1.0f);

			if(hitType == "uppercutleft")
				animator.SetFloat("BlendValue",0.0f);

			if(hitType == "uppercutright")
				animator.SetFloat("BlendValue",0.0f);

			if(hitType == "hook_left")
				animator.SetFloat("BlendValue",4.0f);

			if(hitType == "hook_Right")
				animator.SetFloat("BlendValue",5.0f);

			if(hitType == "double_punch")
				animator.SetFloat("BlendValue",0.0f);

			stopAnimation (currentAnimation);
			currentAnimation = dodge;
			animator.SetBool(currentAnimation, true);
		}
	}
	
	
	public IEnumerator Covered()
	{
		yield return new WaitForSeconds (0);
	}
	
	/// <summary>
	/// WaitForSeconds(0) still resumes on a later frame. The defended count resets three seconds
	/// after the cover drops.
	/// </summary>
	public IEnumerator Uncovered()
	{
		yield return new WaitForSeconds (0);
		isCovered = false;
		yield return new WaitForSeconds(3);
		
		totalPunchDefended = 0;
		
		
	}
	
	public void Dead()
	{
		isDead = true;
	}
	
	/// <summary>
	/// Fetches the Animator again instead of using the cached field.
	/// </summary>
	public bool isPlayingPunchAnimation()
	{
		Animator anim = gameObject.GetComponentInChildren<Animator>();
		return anim.GetBool ("attack");
	}
	



	/// <summary>
	/// Loads "Effects/HitEffect" plus the number, so effect 5 loads HitEffect5, and places it 2.5
	/// units above the player's position.
	/// </summary>
	private void punchEffects(int effect)
	{
		GameObject hitEffect = Instantiate (Resources.Load ("Effects/HitEffect" + effect)) as GameObject;
		hitEffect.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 2.5f, this.transform.position.z);
	}

}
