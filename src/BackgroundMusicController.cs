/*
 * Keeps one music-playing object alive across scene loads. The first instance to wake registers
 * itself, survives scene changes and spawns the loading menu, while any later copy destroys
 * itself. On Start it unlocks a fixed set of customisation items through GameConstants and then
 * starts its AudioSource if sound is enabled.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {

	static BackgroundMusicController mInstance = null;
	
	public static BackgroundMusicController instance 
	{
		get { return mInstance; }
	}
	
	public void Awake()
	{            
		// The static field holds the first instance, so any copy created later, such as one in a
		// reloaded scene, finds it set and removes itself.
		if (mInstance == null) 
		{
		
		   mInstance = this;            
		   DontDestroyOnLoad(gameObject);
		   Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		} else 
		{
		    Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		GameConstants.unlockItem("Glove_1");
		GameConstants.unlockItem("Glove_2");
		GameConstants.unlockItem("Glove_3");
		GameConstants.unlockItem("Beard_1");
		GameConstants.unlockItem("Beard_2");
		GameConstants.unlockItem("Beard_3");
		GameConstants.unlockItem("Hair_1");
		GameConstants.unlockItem("Hair_2");
		GameConstants.unlockItem("Hair_3");
		GameConstants.unlockItem("Moustache_1");
		GameConstants.unlockItem("Moustache_2");
		GameConstants.unlockItem("Moustache_3");
		GameConstants.unlockItem("Short_1");
		GameConstants.unlockItem("Short_2");
		GameConstants.unlockItem("Short_3");
		GameConstants.unlockItem("Skin_1");
		GameConstants.unlockItem("Skin_2");
		GameConstants.unlockItem("Skin_3");
		GameConstants.unlockItem("Skin_4");
		GameConstants.unlockItem("Skin_5");
		GameConstants.unlockItem("Skin_6");
		GameConstants.unlockItem("Tattoo_1");
		GameConstants.unlockItem("Tattoo_2");
		GameConstants.unlockItem("Tattoo_3");
		GameConstants.unlockItem("Shoes_1");
		GameConstants.unlockItem("Shoes_2");
		GameConstants.unlockItem("Shoes_3");
		play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void play()
	{
		if(ControllerScript.isSoundOn())
		{	
			
			// Checking isPlaying keeps repeated calls from restarting the track from the
			// beginning.
			if(!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Play();
			}
		}
	}
	
	public void stop()
	{	
		
		GetComponent<AudioSource>().Stop();
	
	}
}
