/*
 * Keeps one tournament object alive across scene loads, and only while
 * ControllerScript.isTorunament is set. The first instance to wake claims the static slot and
 * picks an opponent. Any later copy destroys itself.
 */
using UnityEngine;
using System.Collections;


public class TorunametManagerScript : MonoBehaviour {
	
	private static TorunametManagerScript mInstance = null;
	
	private ArrayList arrayOfTeams;
	
	public int tournamentProgressStatus = 1;
	
	public static TorunametManagerScript instance{
		
		get{
			if(mInstance == null)
				Debug.Log("Instance is null");
			return mInstance;
		}
		
	}
	
	public void Awake(){
		
		if(!ControllerScript.isTorunament){
			Destroy(gameObject);
			return;
		}
		
		if(mInstance == null){
		mInstance = this;
		arrayOfTeams = new ArrayList();
		Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(gameObject);
		 selectRandomTeamsForTournament();
		}	
		else
		{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
			
		}
	}
	
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static int depthOfTournament = 3;
	
	public void selectRandomTeamsForTournament(){
	
		string[] _teams = ControllerScript.getArrayOfTeams();
		// Random.Range with ints excludes the upper bound, so the index is 0 to 8. If the pick is
		// already in arrayOfTeams or matches team1, the method calls itself again for a fresh
		// draw.
		int rndNum = Random.Range(0,9);
		string team = _teams[rndNum];
		if(!arrayOfTeams.Contains(team) && !team.Equals(ControllerScript.team1)){
			arrayOfTeams.Add(team);
			ControllerScript.team2 = rndNum;
			Debug.Log(ControllerScript.team1+" VS "+ControllerScript.team2);
		}
		else
		{
			selectRandomTeamsForTournament();
		}
	}
	
	
	
}
