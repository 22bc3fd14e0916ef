using UnityEngine;

public class GetUpSMB : StateMachineBehaviour {

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	    // Fires every frame once the clip is nearly finished, until state exit.
	    if(stateInfo.normalizedTime > 0.9999f){
	        playerAnimation.Share.stopGetUp();
	    }
	}
}
