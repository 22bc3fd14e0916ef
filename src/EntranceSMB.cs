using UnityEngine;

/// <summary>
/// Picks a new random blend every time a state using this behaviour is entered.
/// </summary>
public class EntranceSMB : StateMachineBehaviour {

	Animator anim;
	float timeStarted;
	bool countStarted;
	float myTime;
	
	public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo, int layerIndex){
		anim = animator;
		int minActionBlend = 0;
		int maxActionBlend = 3;
		// Integer Random.Range excludes its max, so blends run from 0 to 3.
		int randomBlend = Random.Range(minActionBlend,maxActionBlend + 1);
		animator.SetFloat("BlendValue",randomBlend);

		// countStarted stays set on this behaviour, so the count starts on the first entry only.
		if(!countStarted){
			countStarted = true;
			CountTime();
		}
	}

	// The count goes on each frame the state plays, until walking starts.
	public override void OnStateUpdate(Animator animator,AnimatorStateInfo stateInfo, int layerIndex){
		if(myTime <= 5.0f)
			CountTime();
	}

	void CountTime(){
		timeStarted = Time.timeSinceLevelLoad;
		myTime += Time.deltaTime;
		if(myTime > 5.0f){
			ChangeState();
		}
	}

	void ChangeState(){
		anim.SetBool("Walking",true);
		
		int minActionBlend = 0;
		int maxActionBlend = 2;
		int randomBlend = Random.Range(minActionBlend,maxActionBlend);
		anim.SetFloat("BlendValue",randomBlend);
	}
}
