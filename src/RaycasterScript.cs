/*
 * Each frame, while no win status is set and a HUD-tagged object exists, casts a ray forward
 * against the two configured layers and draws it for debugging. When a hit lies closer than 1
 * unit, the root's animation cross-fades to "idle_1".
 */
using UnityEngine;





public class RaycasterScript : MonoBehaviour {

	
	RaycastHit hit;
	
	public int minLayerMask = 11;

	
	public int maxLayerMask = 12;
	
	
	void Start () 	
	
	{

		   }
	void Update () {



		// With the defaults 11 and 12 the mask is 2048 | 4096 = 6144, which selects only those two
		// layers.
		int layerMask =  (1 << minLayerMask) | (1 << maxLayerMask);
		
		if((GameConstants.winStatus == GameConstants.WinStatus.NONE) && GameObject.FindGameObjectWithTag("HUD") != null)

						{
								if(Physics.Raycast (transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layerMask ))
								{
										Debug.DrawRay (transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);
										Debug.Log("Did Hit: " + hit.distance);
										
										
										
									
										if(hit.distance < 1.0f)
										
										{
													Debug.Log("-----------------------Animation is idle_1");
													// A fade time of 0.0001 seconds makes the switch to
													// idle practically immediate.
													transform.root.gameObject.GetComponent<Animation>().CrossFade("idle_1", 0.0001f);
										
										}
										
										
								}
								
								else
								{
										Debug.DrawRay (transform.position, transform.TransformDirection(Vector3.forward)*1000, Color.white);

							}

				}else {

			Debug.Log("Condition false for raycasting ");


				}
		
		
		
		
	}
}
