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
		// Counted in hundredths of a second: timeMatch 150 gives 15000, shown as 02:30.
		int hundredths = (int)(timeMatch * 100);
		minutes = hundredths / 6000;
		seconds = (hundredths % 6000)/100;
		
		gameObject.GetComponent<UILabel>().text = string.Format ("{0:00}:{1:00}", minutes, seconds);
	}

}
