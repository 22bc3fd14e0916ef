/*
 * Drives the enemy fighter's Animator from game events. Other code calls Hit to start an attack,
 * Impact to react to a player punch, Block to dodge, and the round and match methods for walking,
 * taunt, entry and post-match poses. Each action is an Animator bool that playAnimation turns on
 * and stopAnimation clears, while the float "BlendValue" picks the variant inside that state.
 * Every frame, Update samples layer 0 to time out attacks, end finished states and hold the enemy
 * down after heavy combo impacts before raising "GetUp". Static GameConstants flags and
 * playerMovement.canMove link this enemy to the player side.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AiAnimation : MonoBehaviour {

	/// <summary>
	/// Set only by Dead; once true, Impact no longer starts the impact coroutine and Block ignores
	/// hits.
	/// </summary>
	private bool isDead = false;
	public bool walking = false;
	/// <summary>
	/// The hit type last passed to Impact, read by ImpactAnimation to choose its branch.
	/// </summary>
	private string impactType = "cross";
	public AudioClip attackDodged;
	public AudioClip recievedLeftPunch, recievedRightPunch;
	private Animator animator;
	/// <summary>
	/// A layer-0 snapshot taken at the top of each Update, so the IsName guards in the play methods
	/// see the state from the latest frame.
	/// </summary>
	private AnimatorStateInfo animationState;
	private playerAnimation playerAnimationScript;
	/// <summary>
	/// Seconds the "attack" bool has stayed on; reset whenever the timer or the end-of-state check
	/// tries to stop the attack.
	/// </summary>
	private float finishTime = 0;
	/// <summary>
	/// The Animator bool this script last turned on; several methods clear it before switching, so
	/// it must always name a real bool parameter.
	/// </summary>
	public string currentAnimation = "idle";
	/// <summary>
	/// Static handle set to whichever instance ran Awake last.
	/// </summary>
	public static AiAnimation Share;

				bool death = false;
				float deathBlendValue = 0f;
				
	/// <summary>
	/// True from the start of a heavy-combo knockdown hold until StopGetUpAnimation runs.
	/// </summary>
	public bool gettingUp = false;
	private bool delayComboEnd = false;
	/// <summary>
	/// waitDone counts up to waitAfterCombo while delayComboEnd is set, giving the one-second hold
	/// before the get-up.
	/// </summary>
	private float waitAfterCombo = 1f , waitDone = 0f;

	/// <summary>
	/// Set true by ImpactAnimation once an impact has been played; nothing in this class sets it
	/// back to false.
	/// </summary>
	public bool HitDamage = false;
	public float causedDamage = 0f;

	/// <summary>
	/// True while ImpactAnimation runs its impact branch, cleared after the final hit effect.
	/// </summary>
	private bool impactStarted = false;
	
	public void Awake()
	{
		Share = this;
	}
	public void Start () {
		waitAfterCombo = 1f;
		animator = GetComponent<Animator>();
		// Needs a GameObject tagged "MyPlayer" with a playerAnimation component; if the tag is
		// missing, FindGameObjectWithTag returns null and this line throws.
		playerAnimationScript = GameObject.FindGameObjectWithTag("MyPlayer").GetComponent<playerAnimation>();
	}

	public void Update () {

				// While death is set, BlendValue and postMatch are pushed again every frame.
				if (death == true) {
						animator.SetFloat ("BlendValue", deathBlendValue);
						playAnimation ("postMatch");
				}
		
	    animationState = animator.GetCurrentAnimatorStateInfo (0);
		
		
		// Attack timeout: a normal attack runs for 1 s and a combo (BlendValue 7 or more) for 3 s.
		// Example: Combo_3 sets 9, so the stop comes once finishTime reaches 3. finishTime resets
		// even when stopAnimation refuses the stop because of the combo flag, so a new window
		// starts.
		if ( animator.GetBool("attack") == true)
		{	
			finishTime += Time.deltaTime;
			int finishAttackTime = 1;
			if(animator.GetFloat("BlendValue") >= 7)
				finishAttackTime = 3;
		
		if(finishTime >= finishAttackTime)
			{

				stopAnimation( "attack");
				finishTime = 0f;
			}
			
		}

		// Freezes the player for the first 58% of the attack clip; nothing in this class sets
		// canMove back to true.
		if (animator.GetBool ("attack") == true && animationState.normalizedTime < 0.58f) {
			playerMovement.canMove = false;		
		}


			// Recomputed every frame: the flag is on only during the first 90% of a combo attack.
			// While it is on, stopAnimation will not clear "attack" and Impact is ignored.
			if(animator.GetBool("attack") == true && animator.GetFloat("BlendValue") >= 7f && animationState.normalizedTime < 0.9f)
			{
		      GameConstants.EnemyComboStatus = true;
			}
			else
			{
				 GameConstants.EnemyComboStatus = false;	
			}
		
				// General end rule: once the state named by currentAnimation passes 90%, its bool
				// is cleared. Impact is excluded because the next block ends it with its own
				// rules.
				if (animationState.IsName(currentAnimation) && animationState.normalizedTime > 0.9f && currentAnimation != "impact") {
						finishTime = 0f;
						stopAnimation (currentAnimation);
				}
		
		// Impact ends at 80%. Combo impacts 9, 10 and 13 end at once. Other values above 7 (8, 11,
		// 12, and 14 from "table") start the knockdown hold, unless GetUp is already on. This
		// block runs on each frame past 80%, so the flags are simply set again.
		if ( animationState.IsName("impact") && animationState.normalizedTime > 0.8f)
		{
				if( animator.GetFloat("BlendValue") > 7f && !animator.GetBool("GetUp"))
				{
						float blendValue = animator.GetFloat("BlendValue");
						
						if(blendValue == 9f || blendValue == 10f || blendValue == 13f)
						{
							stopAnimation("impact");
							return;
						}
						
							delayComboEnd = true;
							gettingUp = true;
								Debug.Log("Delay Starts");
				}
				else
				{
					stopAnimation("impact");
				}
		
			}

		// After the hold (1 s at 60 fps is about 60 frames), GetUp is raised and impact is
		// cleared.
		if ( delayComboEnd == true && waitDone < waitAfterCombo )
		{
			waitDone += Time.deltaTime;
		}
		else if(delayComboEnd == true && waitDone >= waitAfterCombo)
		{
				Debug.Log("Delay Ends");
				waitDone = 0f;
				delayComboEnd = false;
				animator.SetBool("GetUp",true);
				// The int overload of Random.Range excludes the maximum, so GetUpValue is 0 or 1.
				animator.SetFloat("GetUpValue",UnityEngine.Random.Range(0,2));
				stopAnimation("impact");
				
		}

	}
	
	/// <summary>
	/// Clears GetUp now and again 0.5 s later. Invoke finds StopGetUpAnimation by its name string,
	/// so renaming that method breaks the call.
	/// </summary>
	public void stopGetUp()
	{
		stopAnimation("GetUp");
		Invoke("StopGetUpAnimation",0.5f);
	}
	
	public void StopGetUpAnimation()
	{
		stopAnimation("GetUp");
		gettingUp = false;
		Debug.Log("Delay Ends");
	}
	
	private void playAnimation( string name)
	{
		animator.SetBool(name, true);
	}
	/// <summary>
	/// The only guard is for "attack" while a combo is active, which keeps timers, round changes
	/// and Block from cutting a combo short.
	/// </summary>
	public void stopAnimation( string name)
	{
		if(name == "attack" && GameConstants.EnemyComboStatus == true)
			return;
		
		animator.SetBool(name, false);
	}
	
	/// <summary>
	/// Writes the bools directly, bypassing the combo guard, and leaves currentAnimation unchanged.
	/// </summary>
	public void stopAllAnimations( )
	{
		animator.SetBool("impact", false);
		animator.SetBool("attack", false);
		animator.SetBool("dodge", false);
		animator.SetBool("walking", false);
		animator.SetBool("idle", true);
	}

	/// <summary>
	/// StopAllCoroutines cancels pending impact and combo-sound coroutines. Disabling the component
	/// at the end stops Update, so no timers or end rules run after death.
	/// </summary>
	public void playDeathAnimation()
	{
				stopAnimation(currentAnimation);
				stopAnimation("impact");
				StopAllCoroutines();
				StopAllCoroutines();
		animator.SetBool("DeathEnemy", true);

		// SendMessage goes to the object tagged "SoundEffectManager"; that tag must exist or the
		// lookup returns null.
		GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("playPlayerDeathSound");
				animator.SetFloat("BlendValue",deathBlendValue);

							this.enabled = false;
	}

	/// <summary>
	/// Nothing happens in the breathing state. While walking, the sign of the CharacterController's
	/// z velocity picks the idle blend: negative gives 0.8 and positive gives 0.6. Zero velocity,
	/// or not walking, falls through to playIdleAnimation.
	/// </summary>
	public void playNonCombatAnimations()
	{
		if(AiScript.enemyCurrentState == AiScript.enemyState.breathing)
			return;
	
		if(walking == true)
		{
			CharacterController ennemyMovment= GetComponent<CharacterController>();
			if(ennemyMovment.velocity.z < 0)
			{
				currentAnimation = "idle";
				animator.SetFloat("BlendValue", 0.8f);
				playAnimation (currentAnimation);
				return;
			}
		    else if(ennemyMovment.velocity.z > 0)
			{
				currentAnimation = "idle";
				animator.SetFloat("BlendValue", 0.6f);
				playAnimation (currentAnimation);
				return;
			}
		}
		
		playIdleAnimation();
	}

	/// <summary>
	/// Skipped if the enemy has no life left or the last snapshot is already "walking". The combat
	/// bools are cleared first, but "attack" stays on if a combo is running.
	/// </summary>
	public void playRoundBreakAnimation()
	{
		if( GameConstants.enemyLife <= 0)
			return;


				if (animationState.IsName ("walking"))
						return;
		
		stopAnimation (currentAnimation);
		stopAnimation ("attack");
		stopAnimation ("impact");
		stopAnimation ("dodge");
		currentAnimation = "walking";
		playAnimation ("walking");
		animator.SetFloat ("BlendValue", 1f);
		playAnimation (currentAnimation);
	}
	
	/// <summary>
	/// Taunt always uses BlendValue 0 and clears only the previous currentAnimation.
	/// </summary>
	public void tauntAnimation()
	{
		if( GameConstants.enemyLife <= 0)
			return;


				if (animationState.IsName ("taunt"))
						return;
		
		stopAnimation(currentAnimation);
		currentAnimation = "taunt";
		playAnimation(currentAnimation);
		
		animator.SetFloat("BlendValue", 0f);
		playAnimation (currentAnimation);
	}
	
	/// <summary>
	/// Entry does not clear the previous currentAnimation before turning itself on.
	/// </summary>
	public void playWarmUpAnimation()
	{
		if( GameConstants.enemyLife <= 0)
			return;


				if (animationState.IsName ("entry"))
						return;
		
		currentAnimation = "entry";
		playAnimation(currentAnimation);
		
		animator.SetFloat("BlendValue", 1f);
		playAnimation (currentAnimation);
	}

	/// <summary>
	/// The guard checks the "round_victory" state, but the pose played is postMatch with BlendValue
	/// 0. Round defeat uses the same bool with 0.5. currentAnimation is not updated.
	/// </summary>
	public void playRoundVictoryAnimation()
		{

				if (GameConstants.enemyLife <= 0)
						return;
				if (animationState.IsName ("round_victory"))
						return;

				if (GameConstants.enemyLife <= 0)
						return;

				stopAnimation (currentAnimation);
				animator.SetFloat ("BlendValue", 0f);
				playAnimation ("postMatch");
		}

	public void playRoundDefeatAnimation()
	{
		if( GameConstants.enemyLife <= 0)
			return;

				if (animationState.IsName ("round_defeated"))
						return;

				if (GameConstants.enemyLife <= 0)
						return;

				stopAnimation (currentAnimation);
				animator.SetFloat ("BlendValue", 0.5f);
				playAnimation ("postMatch");
	}
	
	public void playIdleAnimation()
	{
	}

	/// <summary>
	/// Only acts while walking or entry is playing. It ends both and pushes AiScript's next attack
	/// 3 s out, which needs an AiScript on the same object.
	/// </summary>
	public void resetAnimation()
		{
				if (animationState.IsName ("walking") || animationState.IsName ("entry")) {
						stopAnimation ("walking");
						stopAnimation ("entry");
						GetComponent<AiScript> ().timeForNextAttack = 3f;
				}
		}
		
	/// <summary>
	/// Ignored when the enemy has no life left or a player combo is pending. Otherwise every other
	/// bool is cleared, the attack starts and the player is frozen.
	/// </summary>
	public void Hit( string attackType)
	{
		if( GameConstants.enemyLife <= 0)
			return;

				if (GameConstants.ComboCheck || GameConstants.ComboButtonClicked)
						return;

		stopAnimation(currentAnimation);
		stopAnimation("impact");
		stopAnimation("idle");
		stopAnimation("walking");
		stopAnimation("dodge");
		playAnimation("attack");

		playerMovement.canMove = false;
	
		// The case-sensitive mapping is cross 0, jab 1, uppercutleft 2, uppercutright 3, hook_left
		// 4, hook_Right 5, double_punch 6, and Combo_1 to Combo_7 map to 7 to 13. An unknown type
		// keeps the previous BlendValue but still attacks.
		if ( attackType == "cross")
		{
			animator.SetFloat("BlendValue", 0f);
		}	
		else if (attackType == "jab")
		{
			animator.SetFloat("BlendValue", 1f);
		}
		else if (attackType == "uppercutleft")
		{
			animator.SetFloat("BlendValue", 2f);
		}
		else if (attackType == "uppercutright")
		{
			animator.SetFloat("BlendValue", 3f);
		}
		else if (attackType == "hook_left")
		{
			animator.SetFloat("BlendValue", 4f);
		}
		else if (attackType == "hook_Right")
		{
			animator.SetFloat("BlendValue", 5f);
		}
		else if (attackType == "double_punch")
		{
			animator.SetFloat("BlendValue", 6f);
		}
		else if (attackType == "Combo_1")
		{
			animator.SetFloat("BlendValue", 7f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_2")
		{
			animator.SetFloat("BlendValue", 8f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_3")
		{
			animator.SetFloat("BlendValue", 9f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_4")
		{
			animator.SetFloat("BlendValue", 10f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_5")
		{
			animator.SetFloat("BlendValue", 11f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_6")
		{
			animator.SetFloat("BlendValue", 12f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		else if (attackType == "Combo_7")
		{
			animator.SetFloat("BlendValue", 13f);
			attackType  = "attack";
			playAnimation(attackType);
		}
		
		// Every path ends with "attack" on and recorded as currentAnimation, so Update's timeout
		// and end rule apply to it.
		attackType  = "attack";
		playAnimation(attackType);
		currentAnimation = attackType;
	}
	
	private void stopCurrentAnimation()
	{
		stopAnimation(currentAnimation);
		
	}
	
	/// <summary>
	/// Ignored when life is gone or an enemy combo is playing. The type is stored in a field rather
	/// than passed, because the coroutine reads it after its waits.
	/// </summary>
	public void Impact( string hitType)
	{
		if( GameConstants.enemyLife <= 0)
			return;

			if (GameConstants.EnemyComboStatus == true) {
				Debug.Log ("Not Playing Impact Animation because EnemyComboStatus is true");
					return;
			}

		impactType = hitType;
		if( isDead != true)
			StartCoroutine (ImpactAnimation());
	}
	
	/// <summary>
	/// Reacts only if the player's punch animation is still on when the coroutine begins; otherwise
	/// it only logs.
	/// </summary>
	public IEnumerator  ImpactAnimation()
	{	
				if (GameConstants.EnemyComboStatus == true) {
						StopCoroutine (ImpactAnimation());
				}
				impactStarted = true;
	 	int impactNo = 0;
		
		if(playerAnimationScript.isPlayingPunchAnimation( ))
		{
		stopAnimation("impact");
		stopAnimation("walking");
		stopAnimation(currentAnimation);			
			
		// A single punch waits briefly so the reaction lines up with the blow (0.2 s for cross and
		// jab, 0.25 s for uppercuts and hooks, 0.35 s for double_punch). It then plays the sound
		// and sets BlendValue to the impact index.
		if(impactType == "cross")
		{
			yield return new WaitForSeconds(0.2f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			impactNo = 0;
			animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "jab")
		{
			yield return new WaitForSeconds(0.2f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
			impactNo = 1;
			animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "uppercutleft")
		{
			yield return new WaitForSeconds(0.2f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
				InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
				impactNo = 2;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "uppercutright")
		{
			yield return new WaitForSeconds(0.25f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
					InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
				impactNo = 3;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "hook_left")
		{
			yield return new WaitForSeconds(0.25f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				impactNo = 4;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "hook_Right")
		{
			yield return new WaitForSeconds(0.25f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				impactNo = 5;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "double_punch")
		{
			yield return new WaitForSeconds(0.35f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
				InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
				impactNo = 6;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		// Chair reuses impact index 1 after 0.4 s. Table uses index 14 after 0.7 s, and Update
		// treats 14 as a knockdown.
		if(impactType == "chair")
		{
			yield return new WaitForSeconds(0.4f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
				impactNo = 1;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		if(impactType == "table")
		{
			yield return new WaitForSeconds(0.7f);
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
				impactNo = 14;
				animator.SetFloat("BlendValue",impactNo);
			currentAnimation = "impact";
			animator.SetBool(currentAnimation , true);
		}
		// Combos have no lead-in wait. PlayComboSound runs in parallel for the timed effects, and
		// the impact indexes 7 to 13 match the attack indexes set in Hit.
		if(impactType == "Combo_1")
		{
						StartCoroutine(PlayComboSound(impactType));
						impactNo = 7;
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
						yield return new WaitForSeconds(0.1f);
						punchEffects(impactNo);
						InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 7;
						punchEffects(7);

		}
		if(impactType == "Combo_2")
		{
						StartCoroutine(PlayComboSound(impactType));
						impactNo = 8;
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
			    		InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 8;
						punchEffects(7);
		}
		if(impactType == "Combo_3")
		{
						StartCoroutine(PlayComboSound(impactType));
			 			InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 9;
						punchEffects(5);
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
					}
		if(impactType == "Combo_4")
		{
						StartCoroutine(PlayComboSound(impactType));
						InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 10;
						punchEffects(4);
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
		
		}
		if(impactType == "Combo_5")
		{
						StartCoroutine(PlayComboSound(impactType));
						InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 11;
						punchEffects(4);
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
		}
		if(impactType == "Combo_6")
		{
						StartCoroutine(PlayComboSound(impactType));
						InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 12;
						punchEffects(4);
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
		}
		if(impactType == "Combo_7")
		{
						StartCoroutine(PlayComboSound(impactType));
						InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
						impactNo = 13;
						punchEffects(4);
						animator.SetFloat("BlendValue",impactNo);
						currentAnimation = "impact";
						animator.SetBool(currentAnimation , true);
		}
		
				// Reached for every hit type, including unknown ones. After 0.25 s one more effect
				// spawns. Example: Combo_4 gives impactNo 10, so the effect is HitEffect5 or
				// HitEffect6 at random; a jab gives 1, so the effect is HitEffect5.
				HitDamage = true;
				
				yield return new WaitForSeconds (0.25f);
				if(impactNo >= 8)
					impactNo = UnityEngine.Random.Range(5,7);
				else
					impactNo = 5;
				punchEffects(impactNo);
				
				impactStarted = false;
		}
		else
		{
			Debug.Log("Not playing impact animation of enemy for : "+impactType+"  Player is playing punch animation status = "+playerAnimationScript.isPlayingPunchAnimation( ));
		}
	}
	
	/// <summary>
	/// Plays two right-punch sounds 0.12 s apart. The final wait only delays the end of the
	/// coroutine.
	/// </summary>
	public IEnumerator DelayComboSound()
	{
		yield return new WaitForSeconds(0.12f);
		if(GameConstants.isSoundOn())
			this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
		yield return new WaitForSeconds(0.12f);
		if(GameConstants.isSoundOn())
			this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
		yield return new WaitForSeconds(0.6f);
	}
	
	/// <summary>
	/// For each combo, HitEffect7 spawns at set offsets and a right-punch sound plays last.
	/// Example: Combo_2 spawns at 0.1 s, then spawns again with the sound at 1.1 s. An unknown
	/// comboType does nothing.
	/// </summary>
	public IEnumerator PlayComboSound(string comboType)
	{
		Debug.Log("Playing Combo sound");
		switch(comboType)
		{
		case "Combo_1":
			Debug.Log("Combo Sound for Combo_1 ");
			punchEffects(7);
			yield return new WaitForSeconds(0.5f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_2":
			Debug.Log("Combo Sound for Combo_2 ");
			yield return new WaitForSeconds(0.1f);
			punchEffects(7);
			yield return new WaitForSeconds(1f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_3":
			Debug.Log("Combo Sound for Combo_3 ");
			yield return new WaitForSeconds(0.1f);
			punchEffects(7);
			yield return new WaitForSeconds(0.6f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_4":
			Debug.Log("Combo Sound for Combo_4 ");
			yield return new WaitForSeconds(0.35f);
			punchEffects(7);
			yield return new WaitForSeconds(0.6f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_5":
			Debug.Log("Combo Sound for Combo_5 ");
			yield return new WaitForSeconds(0.3f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_6":
			Debug.Log("Combo Sound for Combo_6 ");
			yield return new WaitForSeconds(0.45f);
			punchEffects(7);
			yield return new WaitForSeconds(0.3f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		case "Combo_7":
			Debug.Log("Combo Sound for Combo_7 ");
			punchEffects(7);
			yield return new WaitForSeconds(1.1f);
			punchEffects(7);
			 if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
			break;
		} 
	}
	
	private void bloodStrain()
	{
	}
	
	/// <summary>
	/// Only dodges while the enemy is alive and the player is punching. Jab gives 2, cross gives 1,
	/// the uppercuts and double_punch give 0, and the hooks give 4 and 5. Any other type keeps the
	/// previous BlendValue.
	/// </summary>
	public void Block( string hitType)
	{
		if( GameConstants.enemyLife <= 0)
			return;

		if (isDead != true &&  playerAnimationScript.isPlayingPunchAnimation( ))
		{
			if(GameConstants.isSoundOn())
				this.GetComponent<AudioSource>().PlayOneShot(attackDodged);

				if(hitType == "jab")
				{
					animator.SetFloat("BlendValue",2);
				}
				if(hitType == "cross")
				{
					animator.SetFloat("BlendValue",1);
				}
				if(hitType == "uppercutleft")
				{
						animator.SetFloat("BlendValue",0);
				}
				if(hitType == "uppercutright")
				{
					animator.SetFloat("BlendValue",0);
				}
				if(hitType == "hook_left")
				{
					animator.SetFloat("BlendValue",4);
				}
				if(hitType == "hook_Right")
				{
					animator.SetFloat("BlendValue",5);
				}
				if(hitType == "double_punch")
				{
						animator.SetFloat("BlendValue",0);
				}
		
				if(hitType == "Combo_Punch")
				{
					Debug.Log("//////******///Combo_PunchLock");
			
				}
		
			// If currentAnimation is "attack" during a combo, the guard keeps it on while dodge
			// starts.
			stopAnimation(currentAnimation);
			currentAnimation = "dodge";
			animator.SetBool(currentAnimation , true);
		}
	}
	
	/// <summary>
	/// Unlike the round methods, this sets the separate "PostMatch" float instead of BlendValue.
	/// </summary>
	public void playVictoryAnimation()
	{
		if( GameConstants.enemyLife <= 0)
			return;

				if (animationState.IsName ("round_victory"))
						return;

				if (GameConstants.enemyLife <= 0)
						return;

				stopAnimation (currentAnimation);
				animator.SetFloat ("PostMatch", 1f);
				playAnimation ("postMatch");
	}
	
	public void Covered()
	{
		
	}
	public void Uncovered()
	{
		
	}
	/// <summary>
	/// Only marks the enemy dead; no animation is started here.
	/// </summary>
	public void Dead()
	{
		isDead = true;
	}
		
	
	/// <summary>
	/// Fetches the Animator on each call instead of using the field, so it works before Start has
	/// run.
	/// </summary>
	public bool isPlayingPunchAnimation()
	{
		Animator animator = gameObject.GetComponent<Animator>();
		return animator.GetBool("attack");
	}
	
	public bool  isPlayingImpactAnimation()
	{
		Animator animator = gameObject.GetComponent<Animator>();
		return animator.GetBool("impact");
	}
	
	/// <summary>
	/// Loads "Effects/HitEffect" plus the number from Resources on each call and spawns it 2.5
	/// units above the enemy. A missing prefab makes Instantiate fail.
	/// </summary>
	private void punchEffects(int effect)
	{
		GameObject hitPoint = Instantiate(Resources.Load("Effects/HitEffect"+effect)) as GameObject;
		hitPoint.transform.position = new Vector3(transform.position.x,transform.position.y + 2.5f,transform.position.z);
	}
}
