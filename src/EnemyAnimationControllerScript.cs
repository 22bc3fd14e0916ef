/*
 * At start, caches the index of the "Player" layer and the AiAnimation component found on the root
 * of this object's hierarchy.
 */
using UnityEngine;




public class EnemyAnimationControllerScript : MonoBehaviour {

	
	RaycastHit hit;

	
	int layerName;

	
	public static float gloveDistance;

	
	public int minLayerMask = 11;

	
	public int maxLayerMask = 12;

	
	int frameCount = 0;
	AiAnimation aiAnimation;
	float tt=0;
	
	// Use this for initialization
	void Start () {
		

		layerName = LayerMask.NameToLayer("Player");
		aiAnimation = transform.root.gameObject.GetComponent<AiAnimation>();
	}
	
}
