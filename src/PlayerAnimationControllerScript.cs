/*
 * Every sixteenth LateUpdate, sphere-casts forward against layers 13, 15 and 16 and stores the hit
 * distance in a static field. If the hit object is on the Enemy layer and closer than 0.2 units,
 * the root's playerAnimation goes idle.
 */
using UnityEngine;




public class PlayerAnimationControllerScript : MonoBehaviour {

	
	RaycastHit hit;

	
	int layerName;

	
	public static float gloveDistance;

	
	int frameCount = 0;
	playerAnimation pAnimation;
	// Use this for initialization
	void Start () {
		

		layerName = LayerMask.NameToLayer("Enemy");
		pAnimation = transform.root.gameObject.GetComponent<playerAnimation>();



	}
	void LateUpdate ()
		
	{

		
			frameCount ++;

			if (frameCount > 15) {
				
				frameCount = 0;

				int layerMask =  (1 << 13 | 1 << 15 | 1 << 16);

				// The cast only runs while no win status is set and an object tagged "HUD" exists.
				if(GameConstants.winStatus == GameConstants.WinStatus.NONE && GameObject.FindGameObjectWithTag("HUD") != null)

				{

				if(Physics.SphereCast (transform.position, 0.75F, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layerMask)) {
						
					gloveDistance = hit.distance;
					
					if(hit.transform.gameObject.layer == layerName && hit.distance < 0.2f)
					{

							pAnimation.playIdleAnimation();
							
					}

				}

			}
		}


	}
}
