/*
 * Shows brief blood overlays on hits and a low-power overlay through one scene instance. A display
 * call waits 0.2 s through Invoke, then activates the overlay and fades it to half alpha over 0.7
 * s. iTween then calls the matching hide method by name, which snaps alpha to 0 and deactivates
 * the overlay. The low-power overlay is switched on and off directly.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour {
	
	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;

	static InGameEffectsMenuManager mInstance = null;
	
	public static InGameEffectsMenuManager instance {
		get {
			return mInstance;
		}
	}
	
	public void Awake()
	{
		// A second instance destroys its whole GameObject, so instance keeps the first one.
		if(mInstance == null)
		{
			mInstance  = this;
		}
		else{
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}


	public void displayOwnPlayerBoold(){
		Invoke("showOwnPlayerBoold",0.2f);
	}
	void showOwnPlayerBoold(){

		ownPlayerBlood.SetActive(true);
		iTween.FadeTo(ownPlayerBlood,iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",this.gameObject,"oncomplete","hideOwnPlayerBoold"));
	}
	void hideOwnPlayerBoold(){
			iTween.FadeTo(ownPlayerBlood,iTween.Hash("alpha",0,"Time",0.0f));
			ownPlayerBlood.SetActive(false);
	}



	public void displayOpponentPlayerBoold(){
		Invoke("showOpponentPlayerBoold",0.2f);
	}
	void showOpponentPlayerBoold(){


		opponentPlayerBlood.SetActive(true);
		iTween.FadeTo(opponentPlayerBlood,iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",this.gameObject,"oncomplete","hideOpponentPlayerBoold"));
	}
	void hideOpponentPlayerBoold(){
		iTween.FadeTo(opponentPlayerBlood,iTween.Hash("alpha",0,"Time",0.0f));
		opponentPlayerBlood.SetActive(false);
	}




	public void displayOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive(true);

	}


	public void hideOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive(false);
	}
}
