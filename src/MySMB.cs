/*
 * Animator state behaviour driven by the BlendValue parameter: once per visit to the state it
 * reports damage to the player, and at a value of exactly 14 it throws the chair; it starts the
 * enemy death animation when enemy life is zero or less, and OnStateExit clears the once-per-visit
 * flags.
 */
using UnityEngine;

public class MySMB : StateMachineBehaviour {

	float blendValue;
	bool isDamageDone;
	bool isChairThrown;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		//Get the blend value set in the animator
		blendValue = animator.GetFloat ("BlendValue");
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{

		// Blend values below 7 report DamageDone(false) after 10% of the clip; values of 7 or more
		// wait past half the clip and report DamageDone(true).
		if(animator.GetFloat("BlendValue")<7.0f && !isDamageDone &&stateInfo.normalizedTime>0.1f){
			playerAnimation.Share.DamageDone(false);
			isDamageDone = true;
			if(GameConstants.enemyLife<=0)
				AiAnimation.Share.playDeathAnimation();
		}

		//chair throwing check
		if (stateInfo.normalizedTime > 0.1f && animator.GetFloat ("BlendValue") == 14.0f && !isChairThrown) {
			ChairController._instance.ThrowChair_sec ();
			isChairThrown = true;
		}
		if (stateInfo.normalizedTime > 0.5f) 
		{
			Debug.Log("State's normatlise time is greater than 0.9");

			if(animator.GetFloat("BlendValue")>=7.0f && !isDamageDone){
				playerAnimation.Share.DamageDone(true);
				isDamageDone = true;
			}

			if(GameConstants.enemyLife<=0)
				AiAnimation.Share.playDeathAnimation();
		}

	}

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		isDamageDone = false;
		isChairThrown = false;
	}
}
