/*
 * Puts a random count on a badge label at start; a click switches the ad state and removes the
 * badge.
 */
using UnityEngine;

public class MoreGamesButtonManager : MonoBehaviour {
	public UILabel notificationsCountLabel;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its upper bound, so the badge reads 1 to 4.
		if(notificationsCountLabel)
			notificationsCountLabel.text = string.Empty + Random.Range(1,5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MoreGamesButtonClicked(){
		AdConstants.currentState = AdConstants.States.OnMoreGames;
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();

		if(notificationsCountLabel){
			GameObject.Destroy(notificationsCountLabel.transform.parent.gameObject);
		}
	}
}
