using UnityEngine;

public class ScorerTimeHUD : MonoBehaviour {

	public float timeMatch;
	public int minutes;
	public int seconds;
	public float TRANSFORM_TIME = 1f;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		timeMatch += Time.deltaTime * TRANSFORM_TIME;
		// With TRANSFORM_TIME 1 the label shows half the elapsed time: timeMatch 150 gives 7500
		// fifths, shown as 01:15.
		int fifths = (int)(timeMatch * 50);
		minutes = fifths / 6000;
		seconds = (fifths % 6000)/100;
		
		string temp = string.Format ("{0:00}:{1:00}", minutes, seconds);
		gameObject.GetComponent<UILabel>().text = temp;
	}

}
