/*
 * Holds settings that other code reads as static members. These cover store and developer page
 * addresses, the text for the come-back notification and the rate prompt, share targets, a
 * leaderboard id and service keys.
 */
using UnityEngine;

public class PlayServicesConstants : MonoBehaviour {

	/// <summary>
	/// Const values are fixed at compile time and copied into the code that uses them, while the
	/// static fields can be changed by any code at run time.
	/// </summary>
	public const string PlusUrl = "https://play.google.com/store/apps/details?id=com.example.games.thai.beach.boxing";
	
	//Notification
	public static int comeBackMessageAfterSeconds=24*60*60;
	public static int comeBackMessagesArraySize = 0;
		public static string comeBackTitle="Street Basketball";
		public static string comeBackMessage="Lets Play Street Basketball Again";

	//Games Services:
	public static int signupGooglePlayServices = 0;
	
	public static string GoogleAnalyticsKey = string.Empty;

	// RateMe
	public static int ratepopubRateMeAfter = 3;
	public static string ratepopubTitle = "Rate Me";
	public static string ratepopubMessage = "Please rate my app. I read all comments.";
    public static string ratepopubUrl = "https://play.google.com/store/apps/details?id=com.example.games.real.wrestling";
	public static string ratepopubMoreGamesUrl = "https://play.google.com/store/apps/developer?id=Example+Studio";

    public static int getEmail = 0;
	
	//Twitter
	public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";


	/// <summary>
	/// The share targets start empty and stay that way unless other code sets them.
	/// </summary>
	public static string shareFacebook = string.Empty;
	public static string shareTwitter = string.Empty;
	public static string shareGooglePlus = string.Empty;
	public static string shareWebsite = string.Empty;
	
	//leader board key here
	public const string leaderBoardKey = "leaderboard_score";

	
	public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
}
