/*
 * Places a menu camera. While the custom-player menu is on the beard, hair or moustache page, each
 * LateUpdate puts the camera behind the target along its current facing, eases its height and aims
 * it at the target. On any other page it eases back to the position and angles recorded in Start.
 * Update sets a fixed rotation every frame, before LateUpdate reads the angles.
 */
using UnityEngine;

public class EnvironmentCamera : MonoBehaviour {

	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;



	public Transform target;


	public bool shouldTrack;
	private Vector3 initialCameraPosition;
	private Vector3 initialCameraAngles;
		
	void LateUpdate() {

			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU 
				|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU 
				|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU) {
			float wantedHeight = target.position.y + height;	

			Vector3 vtReferenceCameraAngles = new Vector3(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z);
			float currentHeight = transform.position.y;

			// Lerp by heightDamping*deltaTime closes a fraction of the gap each frame. At 2 and 60
			// fps that is about 3% per frame, so the height creeps toward wantedHeight.
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			Quaternion currentRotation = Quaternion.Euler (vtReferenceCameraAngles.x, vtReferenceCameraAngles.y, vtReferenceCameraAngles.z);
		
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			// X is pinned to 0 and y takes the eased height, so only z keeps the offset from the
			// target.
			transform.position = new Vector3(0,currentHeight,transform.position.z);
			transform.LookAt (target, Vector3.up);
			}
			else
			{
			// Position eases back, while the start rotation is restored at once.
			this.transform.position = Vector3.Lerp(this.gameObject.transform.position,initialCameraPosition,heightDamping * Time.deltaTime);
			this.transform.rotation = Quaternion.Euler (initialCameraAngles.x, initialCameraAngles.y, initialCameraAngles.z);
			
			}
		
}
	void Start () {
	
		initialCameraPosition = this.gameObject.transform.position;

		initialCameraAngles = new Vector3(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z);

	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.rotation = Quaternion.Euler(0,-168,-3);
	}
}
