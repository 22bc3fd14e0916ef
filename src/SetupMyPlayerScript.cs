/*
 * Dresses the player model at Start. It attaches hair prefabs under the object tagged PlayerHead.
 * In the post-customisation menu state, it also loads the texture or hair for the open
 * customisation page into shared materials. It then reads the selected player index from
 * PlayerPrefs, falls back to player 1 on the main menu if that player is locked, and SelectPlayer
 * activates only that entry of Players.
 */
using UnityEngine;

public class SetupMyPlayerScript : MonoBehaviour
{

		private GameObject PlayerHead;
		private GameObject childPrefab;
		private GameObject LeftHand;
		private GameObject RightHand;

		/// <summary>
		/// These are saved item names read from GameConstants, and an empty hair name means no hair
		/// prefab is attached.
		/// </summary>
		private string beard, moustache, hair, leftGloves, rightGloves;

		/// <summary>
		/// Static item numbers shared by every instance build resource paths, for example hairNo 3
		/// loads Prefabs/Hair/Hair_3.
		/// </summary>
		public static int beardNo, moustacheNo, hairNo, gloveNo, skinNo, tattooNo, shortNo, shoesNo, shirtNo;

		public Material OwnPlayerGlovesMaterial,OwnPlayerBodyMaterial,OwnPlayerTattooMaterial,OwnPlayerShortsMaterial,OwnPlayerShoesMaterial,OwnPlayerShirtMaterial;

		public GameObject[] Players;
		public Avatar[] PlayersAvatar;
		private int selectedPlayer;
		// Use this for initialization
		void Start ()
		{
				PlayerHead = GameObject.FindGameObjectWithTag ("PlayerHead");
				beard = GameConstants.getBeard ();
				moustache = GameConstants.getMoustache ();
				hair = GameConstants.getHair ();
		if (MenuManager.state == MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU) {
						
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU) {
				GameObject childPrefab;
				if (beardNo != 0) { }
				if (moustache != string.Empty) { }
				if (hair != string.Empty) {
						childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/" + hair)) as GameObject;
						childPrefab.transform.parent = PlayerHead.transform;
				}
			}
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU) {
				if (hair != string.Empty) {
						GameObject childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/" + hair)) as GameObject;
						childPrefab.transform.parent = PlayerHead.transform;
				}
				// The moustache page also reloads the shirt texture from shirtNo.
				OwnPlayerShirtMaterial.mainTexture = Resources.Load ("Textures/Shirt/Shirt_"+shirtNo) as Texture2D;
			
			}
			// The hair page loads the numbered hair being previewed instead of the saved name, and
			// hairNo 0 attaches no hair.
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU) {
				GameObject childPrefab;

				if (hairNo != 0) {
						childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/Hair_" + hairNo)) as GameObject;
						childPrefab.transform.parent = PlayerHead.transform;
				}
			}


			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU) {
					// Setting mainTexture changes the material asset itself, so every renderer
					// using it changes. A missing path makes Resources.Load return null, which
					// clears the texture.
					OwnPlayerGlovesMaterial.mainTexture  = Resources.Load ("Textures/Gloves/gloves_"+gloveNo) as Texture2D;
			}

			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU) {
				OwnPlayerShortsMaterial.mainTexture  = Resources.Load ("Textures/Shorts/Shorts_"+shortNo) as Texture2D;
			}
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU) {
				OwnPlayerShoesMaterial.mainTexture  = Resources.Load ("Textures/Shoes/Shoes_"+shoesNo) as Texture2D;
			}
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU) {
				OwnPlayerTattooMaterial.mainTexture  = Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+tattooNo) as Texture2D;
			}
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU) {
				OwnPlayerBodyMaterial.mainTexture  = Resources.Load ("Textures/SkinColor/Skin_"+skinNo) as Texture2D;
			}
			// The texture pages do not touch head items, so the saved hair is attached for them.
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU
			    || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU
			    || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU) {
				if (hair != string.Empty) {
						GameObject childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/" + hair)) as GameObject;
						childPrefab.transform.parent = PlayerHead.transform;
				}
			}

		} else {
			// Outside post-customisation, only the saved hair is attached, if one is set.
			if (hair != string.Empty) {
				GameObject childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/" + hair)) as GameObject;
				childPrefab.transform.parent = PlayerHead.transform;
			}
		}
		// The index defaults to 1 when nothing is saved, and it is 1-based, so player 1 is
		// Players[0].
		selectedPlayer = PlayerPrefs.GetInt ("SelectedPlayer",1);
			if(MenuManager.state==MenuManager.MenuState.MAIN_MENU){

				if(GameConstants.IsPlayerUnlocked(selectedPlayer)){
					SelectPlayer ();
				}
				else{
					selectedPlayer = 1;
					SelectPlayer ();
				}
			}
			else{
			
			selectedPlayer = PlayerPrefs.GetInt ("SelectedPlayer",1);
			SelectPlayer ();
			}
		}

		void SelectPlayer ()
		{
		

				// For example, selectedPlayer 3 activates Players[2] and deactivates the rest. A
				// value of 0 or greater than Players.Length leaves every entry inactive.
				for (int i = 0; i < Players.Length; i++) {
						if (i == selectedPlayer - 1) {
								Players[i].gameObject.SetActive (true);

						} else {
								Players [i].gameObject.SetActive (false);
						}
				}
		}

		// Update is called once per frame
		void Update ()
		{
		// Only an object named Player_Menu is pinned to (0, -0.22, 0) each frame.
		if (this.gameObject.name.Equals ("Player_Menu")) {
						this.gameObject.transform.position = new Vector3 (0, -0.22f, 0);
				}

		}
}
