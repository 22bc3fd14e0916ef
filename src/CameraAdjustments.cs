/*
 * Moves the attached camera between fixed viewpoints for a character-customisation screen. Start
 * records the starting position both per instance and in a static shared by every instance. Update
 * snaps the camera back to that static position whenever the main menu is showing. LateUpdate,
 * which Unity runs after every Update in a frame, then eases the camera toward a preset position
 * chosen by the current customisation sub-menu, or back toward its own starting position
 * otherwise.
 */
using UnityEngine;

public class CameraAdjustments : MonoBehaviour
{
		public bool shouldTrack;
		private Vector3 initialCameraPosition;
		
		private Vector3 currentCameraPosition;
		
		public float distance = 1.0f;
		public float height = 0.04f;
		public float heightDamping=1.0f;
		
		private Vector3 initialCameraAngles;
		/// <summary>
		/// Static, so every instance shares it; the instance whose Start runs last sets the value
		/// all of them snap to.
		/// </summary>
		private static Vector3 resetCamera;
		
		
		// Use this for initialization
		void Start ()
		{
				
				this.initialCameraPosition = this.gameObject.transform.position;
				resetCamera=initialCameraPosition;
		}
		
		// Update is called once per frame
		void Update ()
		{
		if (MenuManager.state == MenuManager.MenuState.MAIN_MENU) {
						this.gameObject.transform.position = resetCamera;
				}
		}
		
		void LateUpdate()
		{   
            // Each branch eases toward its preset with t = heightDamping * deltaTime * 4. With
            // heightDamping 1 and a 0.02 s frame, t is 0.08, so the camera covers 8% of the
            // remaining gap per frame and slows as it nears the target. Beard, hair and moustache
            // share one preset.
            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU
			    || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU
				|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU
                    ) {
                this.currentCameraPosition = new Vector3(0.26f, 2.72f, 1.26f);
                 
                transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping
            * Time.deltaTime * 4);
            } else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU) {
                this.currentCameraPosition = new Vector3(0.53f, 2.24f, 2.92f);
                 
                transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping
            * Time.deltaTime * 4);
            } else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU) {
                this.currentCameraPosition = new Vector3(0.43f, 1.41f, 2.19f);
                 
                transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping
            * Time.deltaTime * 4);
                 
            } else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU) {
                this.currentCameraPosition = new Vector3(0.64f, 2.25f, 2.62f);
                 
                transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping
            * Time.deltaTime * 4);
            }  else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU) {
                this.currentCameraPosition = new Vector3(0.2f, 1.08f, 2.62f);
                 
                transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping
            * Time.deltaTime * 4);
            } else {
               
                // Returning to the start uses a quarter of that rate: the same 0.02 s frame gives
                // t = 0.02, a 2% step per frame.
                transform.position = Vector3.Lerp(this.gameObject.transform.position, this.initialCameraPosition, heightDamping
            * Time.deltaTime);
            }
		}
}
