/*
 * Sets up the legacy Animation component at start: every clip loops, clips go on layers 0 to 2,
 * and some clips are limited to parts of the skeleton. Each method first rewrites the layers of
 * two named clips and then cross-fades to one clip. Where clips overlap, the clip on the higher
 * layer takes precedence.
 */
using UnityEngine;

public class AnimationMixer : MonoBehaviour {
	public Transform shoulder;
// Use this for initialization
	void Start () {
		
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
		GetComponent<Animation>()["cross"].wrapMode = WrapMode.Loop;
		GetComponent<Animation>()["standard_walk_inPlace"].layer =0;
		GetComponent<Animation>()["cross"].layer =1;
		GetComponent<Animation>()["running_inPlace"].layer =2;
		// The "cross" clip only drives the shoulder transform and its children, so it can blend
		// over a walk playing on a lower layer.
		GetComponent<Animation>()["cross"].AddMixingTransform(shoulder);
		GetComponent<Animation>()["box_walk"].AddMixingTransform(gameObject.transform);
		
		
		
		GetComponent<Animation>().Stop();
		
		
		
		
	    
		print("hello world");
	}
	
	
	public void MergeTwoAnimations (string highPriorityAnimation , string lowPriorityAnimation )

	{		GetComponent<Animation>()[lowPriorityAnimation].layer =0;
		GetComponent<Animation>()[highPriorityAnimation].layer =2;

		GetComponent<Animation>().CrossFade(highPriorityAnimation);
	}
	
	void UndoMixedAnimation (string highPriorityAnimation , string lowPriorityAnimation )
		
	{		GetComponent<Animation>()[lowPriorityAnimation].layer =1;
		GetComponent<Animation>()[highPriorityAnimation].layer =1;

		GetComponent<Animation>().CrossFade(lowPriorityAnimation);
	}
	
	void ApplyThirdAnimation(string highPriorityAnimation , string lowPriorityAnimation, string thirdAnimation )
		
	{		GetComponent<Animation>()[lowPriorityAnimation].layer =0;
		GetComponent<Animation>()[highPriorityAnimation].layer =0;

		GetComponent<Animation>().CrossFade(thirdAnimation);
	}
}
