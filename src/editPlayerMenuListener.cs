/*
 * Runs one appearance submenu of the player customization screen. On Awake it reads the static
 * customMenuState, spawns the matching item pack under parentPrefab, fills the price labels and
 * removes labels for items already unlocked. Clicking an item previews it: it writes a static
 * number into SetupMyPlayerScript, swaps a material texture and respawns the preview player. The
 * buy button takes coins and unlocks the item through GameConstants. Start snapshots the saved
 * appearance so that cancel, or a disable without back or cancel, can restore it, while back saves
 * the last clicked item; both exits open the customization menu prefab and destroy this menu's
 * root.
 */
using UnityEngine;

public class editPlayerMenuListener : MonoBehaviour {
	
	/// <summary>
	/// Awake branches on this static value, so it must already hold the wanted submenu when this
	/// object is created.
	/// </summary>
	public static customPlayerMenuState customMenuState;

	public static PostMenuState state;
	public GameObject parentPrefab;
	private GameObject childPrefab;
	private GameObject LeftHand;
	private GameObject RightHand;
	private GameObject item;
	private GameObject leftGlove;
	private GameObject rightGlove;
	private GameObject PlayerHead;
	private GameObject Player;
	private int difference;

	public GameObject skinMenuItems;
	/// <summary>
	/// These strings are captured in Start from GameConstants and are what cancelButtonClicked
	/// writes back, so they hold the appearance as it was on entering the submenu.
	/// </summary>
	string beard;
	string moustache;
	string hair;
	string gloveTextures;
	string shortTextures;
	string skinTextures;
	string tatoosTextures;
	string shoesTexture;
	string shirtTextures;

	public Material OwnPlayerGlovesMaterial;
	public Material OwnPlayerBodyMaterial;
	public Material OwnPlayerTattooMaterial;
	public Material OwnPlayerShortsMaterial;
	public Material OwnPlayerShoesMaterial;
	public Material OwnPlayerShirtMaterial;
	
	public enum PostMenuState{
				TRUE,
				FALSE

			}
	public enum customPlayerMenuState
	{
		MAIN_CUSTOMMENU_STATE,   
		GLOVE_MENU,
		MOUSTACHE_MENU,
		BEARD_MENU,
		SKIN_MENU,
		HAIR_MENU,
		SHORTS_MENU,
		TATTOO_MENU,
		SHOES_MENU
	}

	public UILabel[] itemPrices;
	public UILabel[] skinPrices;
	public UILabel buyButtonPriceLabel;
	public GameObject buyButtonWidget,colorPickerWidget;
	bool isCancelButtonClicked,isResetButtonClicked;
	/// <summary>
	/// Prefix for the current submenu; joined with an item number it forms the unlock key, e.g.
	/// "Shoes_" and 3 give "Shoes_3".
	/// </summary>
	string key;
	/// <summary>
	/// buttonNumber stays 0 until an item is clicked, and backButtonClicked treats 0 as nothing
	/// picked.
	/// </summary>
	int buttonNumber,currentItemPrice;
	GameObject homeButton;
	/// <summary>
	/// Start runs after Awake, so the pack is already built when the saved values are snapshotted
	/// here.
	/// </summary>
	void Start(){
			MenuManager.state = MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU;
			state = PostMenuState.TRUE;
		buyButtonWidget.SetActive(false);
		homeButton=GameObject.FindGameObjectWithTag("Header");
		beard = GameConstants.getBeard();
		moustache = GameConstants.getMoustache();
		hair = GameConstants.getHair();
		gloveTextures = GameConstants.getGloves ();
		shortTextures = GameConstants.getShorts ();
		skinTextures = GameConstants.getSkin ();
		tatoosTextures = GameConstants.getTattoo ();
		shoesTexture = GameConstants.getShoes ();
		shirtTextures = GameConstants.getShirt ();
		print ("Skin Color: "+skinTextures);
	}

	void Awake (){
		PlayerHead = GameObject.FindGameObjectWithTag("PlayerHead");
		LeftHand = GameObject.FindGameObjectWithTag("leftHand");
		RightHand = GameObject.FindGameObjectWithTag("rightHand");
		PlayerHead = GameObject.FindGameObjectWithTag("PlayerHead");
		Player = GameObject.FindGameObjectWithTag("MyPlayer");
		// Each branch sets key, shows or hides the color picker, spawns its pack prefab and writes
		// prices into labels from index 1 upward, so label 0 keeps its scene text.
		if (customMenuState == customPlayerMenuState.GLOVE_MENU) {
			
			//set glove parent
			key = "Glove_";
			colorPickerWidget.SetActive (false);
			childPrefab = Instantiate (Resources.Load ("SubMenus/GlovePack")) as GameObject;
			// Turns the Animator "gloves" flag on while the glove menu is open; back and cancel
			// turn it off again.
			Player.GetComponent<Animator> ().SetBool ("gloves", true);
			makeParent ();
			//set prizes
			for (int i=1; i<itemPrices.Length; i++) {
				itemPrices [i].text = ""+itemsPriceMenu.glovePrice [i];
				// Item i's unlock key maps to label i-1, e.g. "Glove_2" unlocked removes the
				// parent widget of itemPrices[1].
				if(GameConstants.isItemUnlocked (key+i))
					Destroy((itemPrices[i - 1]).gameObject.transform.parent.gameObject);
			}
		} else if (customMenuState == customPlayerMenuState.BEARD_MENU) {

			key = "Beard_";
			colorPickerWidget.SetActive (true);
			childPrefab = Instantiate (Resources.Load ("SubMenus/BeardPack")) as GameObject;
			
			makeParent ();
			//set prizes
			for (int i=1; i<itemPrices.Length; i++) {
				itemPrices [i].text = ""+itemsPriceMenu.beardPrice [i];
			}

		} else if (customMenuState == customPlayerMenuState.HAIR_MENU) {
			key = "Hair_";
			colorPickerWidget.SetActive (true);
			childPrefab = Instantiate (Resources.Load ("SubMenus/HairsPack")) as GameObject;
			
			makeParent ();
			for (int i=1; i<itemPrices.Length; i++) 
				itemPrices [i].text = ""+itemsPriceMenu.hairPrice [i];
		} else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU) {
			key = "Moustache_";
			colorPickerWidget.SetActive (true);
			// The moustache state loads the shirt pack, and its clicks, cancel and reset all work
			// on the shirt texture and shirt setting.
			childPrefab = Instantiate (Resources.Load ("SubMenus/ShirtPack")) as GameObject;
			
			makeParent ();
			
			for (int i=1; i<itemPrices.Length; i++) 
				itemPrices [i].text = ""+itemsPriceMenu.moustachePrice [i];
			
		} else if (customMenuState == customPlayerMenuState.SHORTS_MENU) {
			key = "Short_";
			colorPickerWidget.SetActive (false);
			childPrefab = Instantiate (Resources.Load ("SubMenus/ShortsPack")) as GameObject;
			
			makeParent ();
			
			for (int i=1; i<itemPrices.Length; i++) 
				itemPrices [i].text = ""+itemsPriceMenu.shortsPrice [i];
		} else if (customMenuState == customPlayerMenuState.SKIN_MENU) {
			skinMenuItems.SetActive (true);
			key = "Skin_";
			colorPickerWidget.SetActive (false);
			childPrefab = Instantiate (Resources.Load ("SubMenus/SkinColorPack")) as GameObject;
			makeParent ();
			
			for (int i=1; i<skinPrices.Length; i++) 
				skinPrices [i].text = ""+itemsPriceMenu.skinPrice [i];
		} else if (customMenuState == customPlayerMenuState.TATTOO_MENU) {
			key = "Tattoo_";
			colorPickerWidget.SetActive (false);
			childPrefab = Instantiate (Resources.Load ("SubMenus/TattooPack")) as GameObject;
			makeParent ();
			for (int i=1; i<itemPrices.Length; i++) 
				itemPrices [i].text = ""+itemsPriceMenu.tattoosPrice [i];
		} else if (customMenuState == customPlayerMenuState.SHOES_MENU) {
			key = "Shoes_";
			colorPickerWidget.SetActive (false);
			childPrefab = Instantiate (Resources.Load ("SubMenus/ShoesPack")) as GameObject;
			makeParent ();
			for (int i=1; i<itemPrices.Length; i++) 
				itemPrices [i].text = ""+itemsPriceMenu.shoesPrice [i];
		}

		// Runs for every submenu: for i from 1 to Length inclusive, the parent widget of label i-1
		// is destroyed when key+i is unlocked, e.g. "Beard_1" unlocked removes itemPrices[0]'s
		// parent.
		for (int i=1; i <=itemPrices.Length; i++) {
			if(GameConstants.isItemUnlocked (key+i))
				Destroy((itemPrices[i - 1]).gameObject.transform.parent.gameObject);
		}
		// The skin labels are checked with the same key as the item labels.
		for (int i=1; i <=skinPrices.Length; i++) {
			if(GameConstants.isItemUnlocked (key+i))
				Destroy((skinPrices[i - 1]).gameObject.transform.parent.gameObject);
		}

	}

	public void backButtonClicked(){
		// A reset blocks the save, so the default chosen by defaultResetButtonClicked is kept.
		// Beard and hair store "Beard_"+n or "Hair_"+n, and the other slots store only the number.
		if(!isResetButtonClicked && buttonNumber !=0){
			if(customMenuState == customPlayerMenuState.BEARD_MENU){
				GameConstants.setBeard("Beard_"+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.MOUSTACHE_MENU){
				GameConstants.setShirt(""+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.HAIR_MENU){
				GameConstants.setHair("Hair_"+buttonNumber);
				print ("Hairs: "+GameConstants.getHair());
			}else if(customMenuState == customPlayerMenuState.SHORTS_MENU){
				GameConstants.setShorts(""+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.GLOVE_MENU){
				Player.GetComponent<Animator>().SetBool("gloves", false);
				GameConstants.setGloves(""+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.SKIN_MENU){
				GameConstants.setSkin(""+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.TATTOO_MENU){
				GameConstants.setTattoo(""+buttonNumber);
			}else if(customMenuState == customPlayerMenuState.SHOES_MENU){
				GameConstants.setShoes(""+buttonNumber);
			}
		}
		if(customMenuState == customPlayerMenuState.GLOVE_MENU){
			Player.GetComponent<Animator>().SetBool("gloves", false);
		}
		customMenuState = customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		// Setting this flag stops OnDisable from running cancelButtonClicked when the root is
		// destroyed below, which would undo the save just made.
		isCancelButtonClicked=true;
		Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
		Destroy (transform.root.gameObject);
	}

	/// <summary>
	/// Parents the spawned pack under parentPrefab and resets its local scale, position and
	/// rotation, so it lines up wherever the pack prefab was authored. childPrefab must be set
	/// first.
	/// </summary>
	public void makeParent(){
		childPrefab.transform.parent = parentPrefab.transform;
		childPrefab.transform.localScale =  new Vector3(1,1,1);
		childPrefab.transform.localPosition =  new Vector3(0,0,0);
		childPrefab.transform.localRotation = Quaternion.Euler(0,0,0);

	}

	/// <summary>
	/// The clicked button's name must be a plain integer, since int.Parse throws otherwise. The
	/// price is read at index buttonNumber-1, e.g. button "3" reads price[2].
	/// </summary>
	public void ItemButtonClicked(GameObject buttonClicked){
		buttonNumber = int.Parse(buttonClicked.name);
			if(customMenuState == customPlayerMenuState.BEARD_MENU){
			currentItemPrice=itemsPriceMenu.beardPrice[buttonNumber-1];

			SetupMyPlayerScript.beardNo=buttonNumber;
			 reInstantiatePlayer();
			 setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.MOUSTACHE_MENU){
			currentItemPrice=itemsPriceMenu.moustachePrice[buttonNumber-1];
			 OwnPlayerShirtMaterial.mainTexture = Resources.Load ("Textures/Shirt/Shirt_"+ buttonNumber) as Texture2D;
			 SetupMyPlayerScript.shirtNo=buttonNumber;
				reInstantiatePlayer();
			 setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.HAIR_MENU){
			currentItemPrice=itemsPriceMenu.hairPrice[buttonNumber-1];

			SetupMyPlayerScript.hairNo=buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.GLOVE_MENU){
			currentItemPrice=itemsPriceMenu.glovePrice[buttonNumber-1];

			OwnPlayerGlovesMaterial.mainTexture = Resources.Load ("Textures/Gloves/gloves_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.gloveNo=buttonNumber;
			setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.SHORTS_MENU){
			currentItemPrice=itemsPriceMenu.shortsPrice[buttonNumber-1];

			OwnPlayerShortsMaterial.mainTexture = Resources.Load ("Textures/Shorts/Shorts_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.shortNo=buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.TATTOO_MENU){
			currentItemPrice=itemsPriceMenu.tattoosPrice[buttonNumber-1];

			OwnPlayerTattooMaterial.mainTexture = Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.tattooNo=buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.SKIN_MENU){
			currentItemPrice=itemsPriceMenu.skinPrice[buttonNumber-1];

			OwnPlayerBodyMaterial.mainTexture = Resources.Load ("Textures/SkinColor/Skin_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.skinNo=buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}else if(customMenuState == customPlayerMenuState.SHOES_MENU){
			currentItemPrice=itemsPriceMenu.shoesPrice[buttonNumber-1];

			OwnPlayerShoesMaterial.mainTexture = Resources.Load ("Textures/Shoes/Shoes_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.shoesNo=buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, and the new player is spawned 0.1 s later
	/// through Invoke by method name, so renaming instantiatePlayer breaks it without an error.
	/// </summary>
	void reInstantiatePlayer(){
		
		Destroy (GameObject.FindGameObjectWithTag("MyPlayer"));
		Invoke("instantiatePlayer", 0.1f);

	}
	void instantiatePlayer(){

		// This local shadows the item field. The spawned player is spun 360 degrees about y by
		// iTween.
		GameObject item = (GameObject) Instantiate (Resources.Load ("Prefabs/Player_Menu"));	
		iTween.RotateAdd(item, iTween.Hash("y", 360, "Time", 4.0f));
		
		
		// Cancels any still pending calls, so several clicks within 0.1 s spawn only one new
		// player.
		CancelInvoke ("instantiatePlayer");
		

	}
	void enableButtonFunctionality(){

	}

	void resetPlayerForPlacement(){
		
	}

	/// <summary>
	/// The flag is set first so that, when called from OnDisable or followed by exitButtonClicked,
	/// the root's destruction does not cancel a second time. Beard and hair restore only the stored
	/// setting, and the other slots also reload their texture.
	/// </summary>
	public void cancelButtonClicked(){
		isCancelButtonClicked=true;
		MenuManager.state = MenuManager.MenuState.CUSTOMIZE_MENU;

		if(customMenuState == customPlayerMenuState.BEARD_MENU){
			GameConstants.setBeard(beard);
		}else if(customMenuState == customPlayerMenuState.MOUSTACHE_MENU){
			OwnPlayerShirtMaterial.mainTexture = Resources.Load ("Textures/Shirt/Shirt_"+ shirtTextures) as Texture2D;
			GameConstants.setShirt(shirtTextures);
		}else if(customMenuState == customPlayerMenuState.HAIR_MENU){
			GameConstants.setHair(hair);
		}else if(customMenuState == customPlayerMenuState.GLOVE_MENU){
			Player.GetComponent<Animator>().SetBool("gloves", false);
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load ("Textures/Gloves/gloves_"+ gloveTextures) as Texture2D;
			GameConstants.setGloves(gloveTextures);
		}else if(customMenuState == customPlayerMenuState.SHORTS_MENU){
			OwnPlayerShortsMaterial.mainTexture = Resources.Load ("Textures/Shorts/Shorts_"+ shortTextures) as Texture2D;
			GameConstants.setShorts(shortTextures);
		}else if(customMenuState == customPlayerMenuState.SKIN_MENU){
			OwnPlayerBodyMaterial.mainTexture = Resources.Load ("Textures/SkinColor/Skin_"+ skinTextures) as Texture2D;
			GameConstants.setSkin(skinTextures);
		}else if(customMenuState == customPlayerMenuState.TATTOO_MENU){
			OwnPlayerTattooMaterial.mainTexture = Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+ tatoosTextures) as Texture2D;
			GameConstants.setTattoo(tatoosTextures);
		}else if(customMenuState == customPlayerMenuState.SHOES_MENU){
			OwnPlayerShoesMaterial.mainTexture = Resources.Load ("Textures/Shoes/Shoes_"+ shoesTexture) as Texture2D;
			GameConstants.setShoes(shoesTexture);
		}
		reInstantiatePlayer();
		// The exit is delayed 0.2 s, after the 0.1 s respawn queued just above.
		Invoke("exitButtonClicked", 0.2f);
	}

	/// <summary>
	/// Destroying the root disables this component, and OnDisable then sees isCancelButtonClicked
	/// already set.
	/// </summary>
	void exitButtonClicked(){
		Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
		Destroy (transform.root.gameObject);

	}

	public void defaultResetButtonClicked(){
		print("Default reset");
		// Marks a reset so backButtonClicked skips saving buttonNumber. Beard and hair go to 0,
		// meaning none: the tagged object is removed, an empty string is stored and the player is
		// rebuilt. The other slots fall back to item 1.
		isResetButtonClicked=true;
		if(customMenuState == customPlayerMenuState.BEARD_MENU){
			
			SetupMyPlayerScript.beardNo=0;
			Destroy(GameObject.FindGameObjectWithTag("Beard"));
			GameConstants.setBeard("");
			reInstantiatePlayer();
		}else if(customMenuState == customPlayerMenuState.MOUSTACHE_MENU){
			
			SetupMyPlayerScript.shirtNo=1;
			OwnPlayerShirtMaterial.mainTexture = Resources.Load ("Textures/Shirt/Shirt_"+ 1) as Texture2D;
			GameConstants.setShirt(""+1);
		}else if(customMenuState == customPlayerMenuState.HAIR_MENU){
			
			SetupMyPlayerScript.hairNo=0;
			Destroy(GameObject.FindGameObjectWithTag("Hair"));
			GameConstants.setHair("");
			reInstantiatePlayer();
		}else if(customMenuState == customPlayerMenuState.GLOVE_MENU){
			
			SetupMyPlayerScript.gloveNo=1;
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load ("Textures/Gloves/gloves_"+ 1) as Texture2D;
			GameConstants.setGloves(""+1);
		}else if(customMenuState == customPlayerMenuState.SHORTS_MENU){
			
			SetupMyPlayerScript.shortNo=1;
			OwnPlayerShortsMaterial.mainTexture = Resources.Load ("Textures/Shorts/Shorts_"+ 1) as Texture2D;
			GameConstants.setShorts(""+1);
		}else if(customMenuState == customPlayerMenuState.SKIN_MENU){
			
			SetupMyPlayerScript.skinNo=1;
			OwnPlayerBodyMaterial.mainTexture = Resources.Load ("Textures/SkinColor/Skin_"+ 1) as Texture2D;
			GameConstants.setSkin(""+1);
		}else if(customMenuState == customPlayerMenuState.TATTOO_MENU){
			// The tattoo reset runs only if a tattoo string was captured in Start. It stores "0"
			// and leaves SetupMyPlayerScript.tattooNo untouched.
			if(tatoosTextures!=""){
				OwnPlayerTattooMaterial.mainTexture = Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+ 0) as Texture2D;
				GameConstants.setTattoo(""+0);
			}
		}else if(customMenuState == customPlayerMenuState.SHOES_MENU){
			
			SetupMyPlayerScript.shoesNo=1;
			OwnPlayerShoesMaterial.mainTexture = Resources.Load ("Textures/Shoes/Shoes_"+ 1) as Texture2D;
			GameConstants.setShoes(""+1);
		}	
		buyButtonWidget.SetActive(false);
	}

	public void buyButtonClicked(){
		// On success the label widget at buttonNumber-1 is removed, coins drop by the price,
		// key+number is unlocked and the header coin display is refreshed.
		if(GameConstants.getCoins() >= currentItemPrice){
			Destroy((itemPrices[buttonNumber-1]).gameObject.transform.parent.gameObject);
			GameConstants.updateCoins(GameConstants.getCoins()-currentItemPrice);
			GameConstants.unlockItem(key+""+buttonNumber);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			buyButtonWidget.SetActive(false);
		}else{
			// Records the shortfall for the dialog, e.g. price 500 with 350 coins gives 150.
			GameConstants.neededCoins=currentItemPrice-GameConstants.getCoins();
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked; 
			InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
			AlertDialogManager.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
			
		}
	}
	/// <summary>
	/// Removes itself on first call, so each failed purchase's subscription fires at most once.
	/// </summary>
	void AlertDialogConfirmButtonClicked() 
	{ 
		Debug.Log("onclick Event recieved in button listener"); 
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked; 
	} 

	/// <summary>
	/// The buy button stays hidden for unlocked items and for item 1, the item the reset falls back
	/// to, e.g. a locked item 4 shows it and item 1 never does.
	/// </summary>
	void setBuyButtonValues(){
		buyButtonPriceLabel.text=""+currentItemPrice;
		
		if(GameConstants.isItemUnlocked(key+""+buttonNumber)){
			buyButtonWidget.SetActive(false);
		}else{
			if(buttonNumber==1)
				buyButtonWidget.SetActive(false);
			else
				buyButtonWidget.SetActive(true);
		}
	}

	void OnApplicationPause(){
		Debug.Log ("Pause Function called ...");
	}
	
	/// <summary>
	/// A disable not caused by back or cancel, such as the menu being torn down elsewhere, reverts
	/// the preview through cancelButtonClicked. The flag is then cleared for the next enable.
	/// </summary>
	void OnDisable(){
		Debug.Log ("Disable Function from Post customization Menu");
		if(!isCancelButtonClicked){
			Debug.Log ("Disable Function called due to to force exit.");
			cancelButtonClicked();
		}
		isCancelButtonClicked=false;
	}
}
