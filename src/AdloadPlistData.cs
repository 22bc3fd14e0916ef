using System.Collections;
using UnityEngine;

public class AdloadPlistData : MonoBehaviour {
	#region Public Variable
	//this file stores all the ad SDK Link Ids and priorities
	//Based on this data only records will read from the code terminal and shows the ads
	//because the ad priority values are stored in plist file no need to update the code while updating the ad priorities.
	public TextAsset androidXmlDataFile;
	public TextAsset iosXmlDataFile;
	//these two links are downloaded from the server which contains 
	public string iosLinkXML;
	public string androidLinkXML;
	public bool isLocalXML = false;             //if this value is true local Plist file will gets loaded.
	public int timeToWieghtForLoading = 5;    //the game will wait for this seconds to get the data from the server, if its greather than this taking default plist values from local file
	#endregion Public Variable

	#region Private Variables
	private WWW www;
	private string url = "http://cdn.example/wp-content/uploads/AdData.xml";
	private bool waitForInternet = false;
	private bool isServerFileAvailable = false;
	#endregion Private Variables

	#region Cached Components
	#endregion Cached Components

	#region Unity Methods
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start()
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		if(isLocalXML){
            this.loadXML(string.Empty);
        }
        else{
			www = new WWW(androidLinkXML);
			StartCoroutine(GetServerXml());
		}
#elif UNITY_IOS && !UNITY_EDITOR
		if(isLocalXML){
            this.loadXML(string.Empty);
        }
        else{
			www = new WWW(iosLinkXML);
			StartCoroutine(GetServerXml());
		}
#else
		if (isLocalXML) {
			this.loadXML(string.Empty);
		} else {
			www = new WWW (androidLinkXML);
			StartCoroutine (GetServerXml());
		}
#endif
	}

	IEnumerator GetServerXml(){
		waitForInternet = true;
		//Checking whether Internet file is reached successfully, to cross check whether internet is connected or not.
		StartCoroutine(checkInternetFile((bool isConnected)=>
		{
			if(isConnected && waitForInternet)
			{
				loadXML( www.text);
				waitForInternet = false;
			}
		}
		));
		yield return new WaitForSeconds(timeToWieghtForLoading);
		if(waitForInternet)//checking whether the above coroutine is reached first or this coroutine hits
		{
			waitForInternet = false;
			loadXML( string.Empty);    //passing empty string so that plist file data will be taken into the account.
		}

	}

	IEnumerator checkInternetFile(System.Action<bool> action){
		yield return www;
		if (www.error != null)
			action (false);
		else
			action (true);
	}
	#endregion Unity Methods

	#region Method
	//this method invokes on getting XML data from server or local XML file.
	void loadXML(string text){
		System.Xml.XmlDocument xml = new System.Xml.XmlDocument ();
		if (text.Equals (string.Empty)) {
			#if UNITY_ANDROID
			xml.LoadXml (androidXmlDataFile.text);
			#elif UNITY_IOS
			xml.LoadXml (iosXmlDataFile.text);
			#else
			xml.LoadXml (androidXmlDataFile.text);
			#endif
		} else {
			xml.LoadXml (text);    //If data is comming from the server.
		}
		System.Xml.XmlNodeList levelcontent = xml.GetElementsByTagName ("dict");
		for (int i = 0; i < levelcontent.Count; ++i) {
			System.Xml.XmlNode levelsInfo = levelcontent.Item (i);
			System.Xml.XmlNodeList levelsContent = levelsInfo.ChildNodes;
			if(levelsContent.Item(0).InnerText == "LocalNotifications"){
				StoreAdConstantsValues(levelsInfo.ChildNodes);
			}
			else if(levelsContent.Item(0).InnerText == "AdsPriority"){
				StoreSetupValues (levelsInfo.ChildNodes);
			}
		}
		Instantiate (Resources.Load ("AdController"));          //Instantiating the AdController after reading the XML data, beacaue used to store the Internet data into constants.
		Application.LoadLevel (Application.loadedLevel + 1);    //Loading the level after loading the XML data
	}

	//Store the ad SDK Ids.
	void StoreAdConstantsValues(System.Xml.XmlNodeList levelcontent){
		for (int j = 0; j < levelcontent.Count; j++) {
			System.Xml.XmlNode levelsInfo = levelcontent.Item (j);
			if (levelsInfo.InnerText == "Extras") {
				j++;
				levelsInfo = levelcontent.Item (j);
				System.Xml.XmlNodeList levelsContent = levelsInfo.ChildNodes;
				AdConstants.adAfterPlay = int.Parse(levelsContent.Item(1).InnerText);
				AdConstants.moreGamesPreferenceItem = int.Parse(levelsContent.Item(3).InnerText);

				AdConstants.rewardVideoPref = levelsContent.Item (5).InnerText;
				AdConstants.developerAccountLink = levelsContent.Item (7).InnerText;
				AdConstants.promotedGameLink = levelsContent.Item (9).InnerText;
				AdConstants.configFileUrl = levelsContent.Item (11).InnerText;
				AdConstants.timeToDelayAds = int.Parse (levelsContent.Item (13).InnerText);
				AdConstants.admobBannerUnitId = levelsContent.Item (15).InnerText;
				AdConstants.admobInterstialUnitID = levelsContent.Item (17).InnerText;
				AdConstants.AdmobAdUnitID = levelsContent.Item (19).InnerText;
				AdConstants.vungleAppID = levelsContent.Item (21).InnerText;
				AdConstants.vunglePlacementID = levelsContent.Item (23).InnerText;
				AdConstants.adColonyAddID = levelsContent.Item (25).InnerText;
				AdConstants.AdColonyAdZoneId = levelsContent.Item (27).InnerText;
				AdConstants.adColonyRewardedZoneId = levelsContent.Item (29).InnerText;
				AdConstants.unityAppID = levelsContent.Item (31).InnerText;
				AdConstants.UnityAdZone = levelsContent.Item (33).InnerText;
				AdConstants.unityRewardedZone = levelsContent.Item (35).InnerText;
				AdConstants.facebookBannerID = levelsContent.Item (37).InnerText;
				AdConstants.facebookInterstitalID = levelsContent.Item (39).InnerText;
				AdConstants.facebookInterstitalVideoID = levelsContent.Item (41).InnerText;
				AdConstants.facebookNativeAdID = levelsContent.Item (43).InnerText;
				AdConstants.chartboostAppID = levelsContent.Item (45).InnerText;
				AdConstants.chartboostAppSignature = levelsContent.Item (47).InnerText;
				AdConstants.shouldBannerShowInMatch = int.Parse (levelsContent.Item (49).InnerText);
				AdConstants.packageName = levelsContent.Item (51).InnerText;
			} else if (levelsInfo.InnerText == "storeAppID") {
			}
		}
	}

	//Store the ad priority values.
	void StoreSetupValues(System.Xml.XmlNodeList levelcontent){
		for (int j = 0; j < levelcontent.Count; j++) {
			System.Xml.XmlNode levelsInfo = levelcontent.Item (j);
			if (levelsInfo.InnerText == "AdsPriority") {
				j++;
				levelsInfo = levelcontent.Item (j);
				System.Xml.XmlNodeList levelsContent = levelsInfo.ChildNodes;
				interstitalSetupValues(j, levelsContent);
			}
		}
	}

	// Each Ad will be stored
	void interstitalSetupValues(int i, System.Xml.XmlNodeList values){
		if(values.Item(0).InnerText == "OnBecomeActive"){
			System.Xml.XmlNodeList levelsContent = values.Item(1).ChildNodes;
			AdConstants.onBecomeActiveBanner = levelsContent.Item(1).InnerText;
			AdConstants.onBecomeActiveAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onBecomeActiveFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onBecomeActiveAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onBecomeActiveUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onBecomeActiveVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onBecomeActiveChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onBecomeActiveShowAfterCount = float.Parse(levelsContent.Item(15).InnerText);
		}
		if(values.Item(2).InnerText == "OnGameover"){
			System.Xml.XmlNodeList levelsContent = values.Item(3).ChildNodes;
			AdConstants.onGameoverBanner = levelsContent.Item(1).InnerText;
			AdConstants.onGameoverAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onGameoverFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onGameoverAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onGameoverUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onGameoverVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onGameoverChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onGameoverIsGlobalPriorityOn = int.Parse(levelsContent.Item(15).InnerText);
			AdConstants.onGameoverShowAfterCount = float.Parse(levelsContent.Item(17).InnerText);
		}
		if(values.Item(4).InnerText == "OnHalfSummaryMenu"){
			System.Xml.XmlNodeList levelsContent = values.Item(5).ChildNodes;
			AdConstants.onHalfSummaryMenuBanner = levelsContent.Item(1).InnerText;
			AdConstants.onHalfSummaryMenuAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onHalfSummaryMenuFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onHalfSummaryMenuAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onHalfSummaryMenuUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onHalfSummaryMenuVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onHalfSummaryMenuChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onHalfSummaryMenuShowAfterCount = float.Parse(levelsContent.Item(15).InnerText);
		}
		if(values.Item(6).InnerText == "OnMainMenu"){
			System.Xml.XmlNodeList levelsContent = values.Item(7).ChildNodes;
			AdConstants.onMainMenuBanner = levelsContent.Item(1).InnerText;
			AdConstants.onMainMenuAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onMainMenuFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onMainMenuAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onMainMenuUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onMainMenuVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onMainMenuChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onMainMenuShowAfterCount = float.Parse(levelsContent.Item(15).InnerText);
		}
		if(values.Item(8).InnerText == "OnPauseMenu"){
			System.Xml.XmlNodeList levelsContent = values.Item(9).ChildNodes;
			AdConstants.onPauseBanner = levelsContent.Item(1).InnerText;
			AdConstants.onPauseAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onPauseFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onPauseAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onPauseUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onPauseVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onPauseChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onPauseShowAfterCount = float.Parse(levelsContent.Item(15).InnerText);
		}
		if(values.Item(10).InnerText == "OnPlaying"){
			System.Xml.XmlNodeList levelsContent = values.Item(11).ChildNodes;
			AdConstants.onPlayingBanner = levelsContent.Item(1).InnerText;
			AdConstants.onPlayingAdmobAd = levelsContent.Item(3).InnerText;
			AdConstants.onPlayingFacebookAd = levelsContent.Item(5).InnerText;
			AdConstants.onPlayingAdColonyAd = levelsContent.Item(7).InnerText;
			AdConstants.onPlayingUnityAd = levelsContent.Item(9).InnerText;
			AdConstants.onPlayingVungleAd = levelsContent.Item(11).InnerText;
			AdConstants.onPlayingChartboostAd = levelsContent.Item(13).InnerText;
			AdConstants.onPlayingShowAfterCount = float.Parse(levelsContent.Item(15).InnerText);
		}
	}
	#endregion Method

}
