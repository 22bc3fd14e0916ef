using System;
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
	public AudioSource crowdSoundBG;			//crowd background sound
	public AudioSource crowdCheeringVictory;	//crowd cheering when a round is won
	public AudioSource heartBeatSound;			//heart beat sound
	public AudioClip bellSoundClip;				//when session timer in quick match is about to be exprired.
	public AudioClip[] deathSoundClip;			//when some one loose the round, randomly selected sound will be playen in deatSoundClip array
	
	static SoundEffectManager mInstance = null;

	public static SoundEffectManager instance
	{
		get { return mInstance; }
	}
	public void Awake()
	{
		
		// First we check if there are any other instances conflicting
		if(mInstance == null)
		{
			
			// If not, we want our instance to be the one
			mInstance = this;
		}
		// Otherwise, if one exists, we destroy
		else
		{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
			
		}
		
		
	}
	

	void Start()
	{
		BackgroundMusicController.instance.stop();
		playCrowdSoundBG();
	}

	// Update is called once per frame
	void Update()
	{

	}

	//call it when you want to play crowd background sound
	public void playCrowdSoundBG()
	{
		if (ControllerScript.isSoundOn())
		{
			crowdSoundBG.Play();
		}
	}

	//call it when you want to stop crowd background sound
	public void stopCrowdSoundBG()
	{
		crowdSoundBG.Stop();
	}

	//call it when you want to play bell sound (3 seconds remaining in match)
	public void playBellSoundClip()
	{
		if (ControllerScript.isSoundOn())
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
		}
	}

	//call it when match is over and player or ai won the round
	public void playCrowdCheeringVictory()
	{
		if (ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}
	}

	//call it to play HEART BEAT SOUND WHEN KNOCKOUT TIMER RUNNING OUT
	public void playHeartBeatSound()
	{
		if (ControllerScript.isSoundOn())
		{
			heartBeatSound.Play();
		}
	}
	
	//call it to STOP HEART BEAT SOUND WHEN KNOCKOUT TIMER IS STOPPED OR GAME IS RESTARTED
	public void stopHeartBeatSound()
	{
		heartBeatSound.Stop();
	}

	//call it when someone is knocked out..... When game timer is  runnnig out
	public void playPlayerDeathSound()
	{
		if (ControllerScript.isSoundOn())
		{
			playCrowdCheeringSound();
			int randomnum = UnityEngine.Random.Range(0, deathSoundClip.Length);
			gameObject.GetComponent<AudioSource>().PlayOneShot(deathSoundClip[randomnum]);
		}
	}

	//private function => plays when someone is knocked out & played death animation
	private void playCrowdCheeringSound()
	{
		if (ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}
	}

}
