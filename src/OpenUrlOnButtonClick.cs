using UnityEngine;

/// <summary>
/// Opens the Google Play store page of the app whose id is given in androidURL.
/// </summary>
public class OpenUrlOnButtonClick : MonoBehaviour 
{
	//id of the iOS app
	public string appleId;
	public string androidURL;
	
	//opens the store page on a browser.
	void OnClick ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+androidURL);
	}
}
