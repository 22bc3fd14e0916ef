// Ads and outside links: the plist, the ad per screen, rewarded videos, the network
// listeners and the links, observed through what the stand-in networks print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using States = AdConstants.States;

/// <summary>
/// Each test starts the game through Game, drives it with script lines passed to Game.Run and
/// compares the printed lines kept by Shown; coins and AdConstants settings are read and set as
/// statics.
/// </summary>
public class AdTests
{
	/// <summary>
	/// What more games opens when the plist's developer link is not replaced, as after the fallback
	/// to the shipped plist.
	/// </summary>
	const string DeveloperLink = "OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio";
	const string WatchVideo = "tap InsufficientAmountDialogListener WatchVideoAdsClicked";

	[Fact]
	public void StartUpTakesTheAdPlistFromTheServer()
	{
		// The Set calls run innermost first: the developer link is replaced, then OnBecomeActive
		// gets Chartboost 5 and Unity Ads 2, so the start shows Unity Ads instead of the
		// Chartboost interstitial a start with the shipped plist gives.
		string start = StartWithServedPlist(xml => Set(Set(Set(xml, "Extras", "developerAccountLink", "https://example.test/dev"),
			"OnBecomeActive", "Chartboost", "5"), "OnBecomeActive", "UnityAds", "2"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(new[] { "Unity Ads video shown:", "AdMob banner shown (Top):" }, Shown(start));
		// The tapped link proves the served plist, not the shipped one, was used.
		Assert.Equal(new[] { "OpenURL: https://example.test/dev" }, Shown(Game.Capture(() => Game.Run("tap MainMenuListener moreGamesButtonClicked"))));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void StartUpFallsBackToTheShippedPlistWhenTheServerGivesNone()
	{
		// A server that takes the connection and never answers: the loader's own wait decides, while
		// frames go on.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		// Port 0 lets the system pick a free port; nothing ever reads from the listener, so the
		// game's request is left waiting.
		server.Start();
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		try { WithConfigUrl("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/AdData.xml", () => Game.Start()); }
		finally { server.Stop(); }
		Assert.True(clock.Elapsed.TotalSeconds < 10, clock.Elapsed.ToString());
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		// After falling back the AdManager is still on the UI-tagged object and the shipped
		// developer link is used.
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>());
		Assert.Equal(new[] { DeveloperLink }, Shown(Game.Capture(() => Game.Run("tap MainMenuListener moreGamesButtonClicked"))));
		// A server that answers at once with a page that is no plist.
		StartWithServedPlist(xml => "<html><body>Not found");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(new[] { DeveloperLink }, Shown(Game.Capture(() => Game.Run("tap MainMenuListener moreGamesButtonClicked"))));
	}

	[Fact]
	public void EachScreenStateShowsTheFirstReadyNetworkOfItsPriorities()
	{
		// At the first start only Chartboost has an ad ready before AdMob (priority 1) has loaded.
		Assert.Equal(new[] { "Chartboost interstitial shown: Default", "AdMob banner shown (Top):" }, Shown(Game.Capture(() => Game.Start())));
		string back = Game.Capture(() => Game.Run("tap MainMenuListener LevelsButtonClicked", "wait 1", "tap MapMenuListner Back", "wait 1"));
		Assert.Equal(new[] { "AdMob banner shown (Top):", "Audience Network interstitial shown:" }, Shown(back));
		Assert.Equal(new[] { "AdMob banner hidden:", "Vungle video shown:" }, Shown(ChangeState(States.OnPlaying)));
		Assert.Equal(new[] { "AdMob banner shown (Top):", "Chartboost interstitial shown: Default" }, Shown(ChangeState(States.OnPause)));
		Assert.Equal(new[] { "AdMob banner shown (Top):", "Unity Ads video shown:" }, Shown(ChangeState(States.OnHalfSummaryMenu)));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void GameOverStartsOnePriorityLaterEachTimeOnlyWhileGlobalPriorityIsOn()
	{
		Game.Start();
		List<string> shown = new List<string>();
		for (int i = 0; i < 11; i++) shown.Add(Video(ChangeState(States.OnGameOver)));
		string colony = "AdColony video shown:";
		Assert.Equal(new[] { colony, colony, "Unity Ads video shown:", "Vungle video shown:", "AdMob interstitial shown:",
			"Chartboost in-play video shown: Default", "Audience Network interstitial shown:", colony, colony, colony, "Unity Ads video shown:" }, shown);
		AdConstants.onGameoverIsGlobalPriorityOn = 0;
		// With global priority off the game-over shows AdColony; turning it back on gives Vungle,
		// the network that followed Unity Ads in the list above, so the view made while it was off
		// did not move the sequence on.
		Assert.Equal(colony, Video(ChangeState(States.OnGameOver)));
		AdConstants.onGameoverIsGlobalPriorityOn = 1;
		Assert.Equal("Vungle video shown:", Video(ChangeState(States.OnGameOver)));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void AdsSwitchedOffShowNothingButMoreGames()
	{
		Game.Start();
		AdConstants.disableAds();
		// After disableAds the map round trip and the game-over show nothing; only the more games
		// link still opens.
		string output = Game.Capture(() => Game.Run("tap MainMenuListener LevelsButtonClicked", "wait 1", "tap MapMenuListner Back", "wait 1"))
			+ ChangeState(States.OnGameOver) + Game.Capture(() => Game.Run("tap MainMenuListener moreGamesButtonClicked"));
		Assert.Equal(new[] { DeveloperLink }, Shown(output));
	}

	[Fact]
	public void WatchingAVideoFromTheInsufficientCoinsDialogPaysTenPerView()
	{
		Game.Start();
		string output = Game.Capture(() =>
		{
			OpenInsufficientCoinsDialog();
			Game.Run(WatchVideo, "wait 1");
			Assert.Null(Game.Screen<InsufficientAmountDialogListener>());
			// Coins are 10 after start-up, as the skip test confirms, so one paid view makes 20
			// and the second 30; the dialog closes after each view.
			Assert.Equal(20, AdConstants.testCoins);
			OpenInsufficientCoinsDialog();
			Game.Run(WatchVideo, "wait 1");
		});
		Assert.Equal(new[] { "AdColony video shown:", "AdColony video shown:" }, Shown(output));
		Assert.Equal(30, AdConstants.testCoins);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void RewardVideoPrefSetsWhichNetworksAViewTriesInOrder()
	{
		// A second tap in the same frame comes before AdColony has loaded its next ad.
		Game.Start();
		AdConstants.rewardVideoPref = "1";
		// With only AdColony listed, the second tap in the frame finds no loaded AdColony ad and
		// nothing else to try, so there is one view and the coins go from 10 to 20.
		string one = Game.Capture(() => { OpenInsufficientCoinsDialog(); Game.Run(WatchVideo, WatchVideo, "wait 1"); });
		Assert.Equal(new[] { "AdColony video shown:" }, Shown(one));
		Assert.Equal(20, AdConstants.testCoins);
		AdConstants.rewardVideoPref = "1+2+3";
		// With 1+2+3 the second tap falls through to Unity Ads: two paid views take the coins from
		// 20 to 40.
		string three = Game.Capture(() => { OpenInsufficientCoinsDialog(); Game.Run(WatchVideo, WatchVideo, "wait 1"); });
		Assert.Equal(new[] { "AdColony video shown:", "Unity Ads video shown:" }, Shown(three));
		Assert.Equal(40, AdConstants.testCoins);
		AdConstants.rewardVideoPref = "2";
		string unity = Game.Capture(() => { OpenInsufficientCoinsDialog(); Game.Run(WatchVideo, "wait 1"); });
		Assert.Equal(new[] { "Unity Ads video shown:" }, Shown(unity));
	}

	[Fact]
	public void SkippedRewardedVideoPaysNothing()
	{
		// The viewer skips on AdColony; the second tap, before AdColony has a new ad, goes on to Unity
		// Ads, where the viewer skips as well.
		Game.Start();
		OpenInsufficientCoinsDialog();
		// These statics are shared by every test, so the finally turns skipping off again even
		// when the run throws.
		Advertisement.playerSkips = AdColony.Ads.playerSkips = true;
		string output;
		try { output = Game.Capture(() => Game.Run(WatchVideo, WatchVideo, "wait 1")); }
		finally { Advertisement.playerSkips = AdColony.Ads.playerSkips = false; }
		Assert.Contains("AdColony video skipped:", Lines(output));
		Assert.Contains("Unity Ads video skipped:", Lines(output));
		// Neither skipped view pays, so the coins stay at the 10 of start-up.
		Assert.Equal(10, AdConstants.testCoins);
	}

	[Fact]
	public void EachListenerConfiguresLoadsShowsAndReloadsWithThePlistIds()
	{
		// Pairs of value then plist key under Extras; each value is distinct, so the printed lines
		// show which key reached which network.
		string[] ids = { "AdMobBanner", "admobBannerUnitId", "AdMobStatic", "admobInterstialUnitID", "AdMobVideo", "AdmobAdUnitID",
			"VungleApp", "vungleAppID", "VunglePlace", "vunglePlacementID", "ColonyApp", "adColonyAddID", "ColonyZone", "AdColonyAdZoneId",
			"ColonyReward", "adColonyRewardedZoneId", "UnityGame", "unityAppID", "UnityZone", "UnityAdZone", "FbBanner", "facebookBannerID",
			"FbStatic", "facebookInterstitalID", "FbVideo", "facebookInterstitalVideoID", "CbApp", "chartboostAppID", "CbSignature", "chartboostAppSignature" };
		string start = StartWithServedPlist(xml =>
		{
			for (int i = 0; i < ids.Length; i += 2) xml = Set(xml, "Extras", ids[i + 1], ids[i]);
			return xml;
		});
		string[] lines = Lines(start);
		Assert.Contains("Chartboost started: app CbApp, signature CbSignature", lines);
		Assert.Contains("AdColony configured: app ColonyApp, zones ColonyZone, ColonyReward", lines);
		Assert.Contains("Unity Ads initialized: game UnityGame", lines);
		Assert.Contains("Vungle initialized: app VungleApp, placements VunglePlace", lines);
		// One tap per listener action; the second Facebook ShowBannerAd while a banner is up adds
		// no kept line, so that banner shows once per round.
		string[] round = { "tap AdmobAdListener ShowStaticAd", "tap AdmobAdListener ShowVideoAd", "tap AdmobAdListener HideBannerAd",
			"tap AdmobAdListener ShowBannerAd", "tap ChartboostAdListener ShowStaticAd", "tap ChartboostAdListener ShowVideoAd",
			"tap FacebookAdListener ShowStaticAd", "tap FacebookAdListener ShowVideoAd", "tap AdcolonyAdListener ShowVideoAd",
			"tap AdcolonyAdListener ShowRewardedVideo",
			"tap UnityAdListener ShowVideoAd", "tap VungleAdListener ShowVideoAd", "tap ApplovinAdListener ShowInterstitial",
			"tap FacebookAdListener ShowBannerAd", "tap FacebookAdListener ShowBannerAd", "wait 1", "tap FacebookAdListener HideBannerAd", "wait 1" };
		string[] once = { "AdMob interstitial shown: AdMobStatic", "AdMob interstitial shown: AdMobVideo", "AdMob banner hidden: AdMobBanner",
			"AdMob banner shown (Top): AdMobBanner", "Chartboost interstitial shown: Default", "Chartboost in-play video shown: Default",
			"Audience Network interstitial shown: FbStatic", "Audience Network interstitial shown: FbVideo", "AdColony video shown: ColonyZone",
			"AdColony video shown: ColonyReward",
			"Unity Ads video shown: UnityZone", "Vungle video shown: VunglePlace", "AppLovin interstitial shown",
			"Audience Network banner shown at y 100: FbBanner", "Audience Network banner removed: FbBanner" };
		// Running the round twice and expecting the same lines twice checks that each listener had
		// its next ad loaded after showing one.
		string twice = Game.Capture(() => { Game.Run(round); Game.Run(round); });
		Assert.Equal(once.Concat(once), Shown(twice));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void OutsideLinksAndLevelsMapAnalyticsReachTheStandIns()
	{
		Game.Start();
		string output = Game.Capture(() =>
		{
			Game.Run("tap MainMenuListener moreGamesButtonClicked");
			// Item 2 makes the header's more games open the promoted game's page, and item 3 makes
			// the more games button show an AdMob interstitial, as the expected list gives in
			// order.
			AdConstants.moreGamesPreferenceItem = 2;
			Game.Run("tap HeaderMenuListener moreGamesButtonClicked");
			AdConstants.moreGamesPreferenceItem = 3;
			Game.Run("tap MoreGamesButtonManager MoreGamesButtonClicked", "tap MainMenuListener RateUsButtonClicked",
				"tap MainMenuListener FacebookButtonClicked");
			// The more games menu is made by hand so MoreGamesSlidingMenuManager exists to be
			// tapped; the new StoreLink object turns a package name into a store details link, and
			// "level 1" yields the analytics line.
			UnityEngine.Object.Instantiate(PrefabsContainer.instance.MoreGamesMenu);
			new GameObject("StoreLink").AddComponent<OpenUrlOnButtonClick>().androidURL = "com.example.boxing";
			Game.Run("tap MoreGamesSlidingMenuManager rateusButtonClicked", "tap StoreLink OnClick",
				"tap MainMenuListener LevelsButtonClicked", "wait 1", "level 1");
		});
		Assert.Equal(new[] { DeveloperLink, "OpenURL: https://play.google.com/store/apps/details?id=com.example.promotedgame",
			"AdMob interstitial shown:", "OpenURL: " + GameConstants.ratepopubUrl, "OpenURL: https://www.facebook.com/example-game-studio/",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.sportsgame",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.boxing", "Analytics event: LevelNumber {level=1}" }, Shown(output));
		Assert.Empty(EngineLoop.errors);
	}

	// ---- helpers ----

	static string[] Lines(string output)
	{
		// Trim also drops the carriage return a Windows newline leaves before each '\n'.
		return output.Split('\n').Select(l => l.Trim()).ToArray();
	}

	// What the stand-ins showed, hid or opened, in order.
	static string[] Shown(string output)
	{
		// Lines such as started, configured, initialized or skipped are left out; " shown" matches
		// both "shown:" and "shown (Top):".
		return Lines(output).Where(l => l.Contains(" shown") || l.Contains(" hidden") || l.Contains(" removed:") || l.StartsWith("OpenURL: ")
			|| l.StartsWith("Analytics event: ")).ToArray();
	}

	// The one ad (not the banner) that was shown.
	static string Video(string output)
	{
		// Assert.Single fails unless exactly one such line was printed, so a state that shows two
		// ads or none fails here.
		return Assert.Single(Shown(output), l => !l.StartsWith("AdMob banner"));
	}

	static string ChangeState(States state)
	{
		// Sets the state as a static, asks the AdManager on the UI-tagged object to act on it,
		// then lets one second of frames pass so the chosen ad can show.
		return Game.Capture(() =>
		{
			AdConstants.currentState = state;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			Game.Run("wait 1");
		});
	}

	// The gym's upgrade with too few coins opens the dialog.
	static void OpenInsufficientCoinsDialog()
	{
		// The gym screen is opened only when it is not already up, so a second call in a test
		// reuses it.
		if (Game.Screen<PlayerGymMenuScript>() == null) Game.Run("tap MainMenuListener PlayerGymButtonClicked", "wait 1");
		Game.Run("tap PlayerGymMenuScript increaseStrengthButton", "wait 1");
		Assert.NotNull(Game.Screen<InsufficientAmountDialogListener>());
	}

	// The value after the key in the dict that follows the section key of the plist.
	static string Set(string xml, string section, string key, string value)
	{
		// Searches from the section's key for the given key, then replaces the text of the first
		// <string> after it; e.g. <key>unityAppID</key><string>x</string> becomes
		// <key>unityAppID</key><string>UnityGame</string>. Only <string> values are replaced.
		int at = xml.IndexOf("<key>" + key + "</key>", xml.IndexOf("<key>" + section + "</key>", StringComparison.Ordinal), StringComparison.Ordinal);
		int from = xml.IndexOf("<string>", at, StringComparison.Ordinal) + "<string>".Length;
		return xml.Substring(0, from) + value + xml.Substring(xml.IndexOf("</string>", from, StringComparison.Ordinal));
	}

	static int FreePort()
	{
		// Port 0 gets a free port from the system; the probe is stopped so HttpListener can bind
		// it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	static void WithConfigUrl(string url, Action action)
	{
		// Cleared in the finally, even when the action throws, so later starts do not see this
		// address.
		Environment.SetEnvironmentVariable("AD_CONFIG_URL", url);
		try { action(); }
		finally { Environment.SetEnvironmentVariable("AD_CONFIG_URL", null); }
	}

	// Starts the game with AD_CONFIG_URL at a server on this machine serving a changed copy of the
	// shipped plist; returns what the start-up printed.
	static string StartWithServedPlist(Func<string, string> change)
	{
		// The shipped plist is read from the Resources folder beside the test binaries, then
		// changed by the caller.
		byte[] body = Encoding.UTF8.GetBytes(change(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "AdData.xml"))));
		string url = "http://127.0.0.1:" + FreePort() + "/";
		HttpListener server = new HttpListener();
		server.Prefixes.Add(url);
		server.Start();
		// Answers every request with the same body until Close makes GetContext throw, which ends
		// the loop.
		Task.Run(() =>
		{
			while (server.IsListening)
			{
				try
				{
					HttpListenerContext context = server.GetContext();
					context.Response.ContentType = "text/xml";
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception) { return; }
			}
		});
		try
		{
			// The server answers once before the game starts, so it is up and quick to answer.
			using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient()) client.GetStringAsync(url).Wait();
			string output = null;
			// Only Game.Start's output is captured; the warm-up request above prints nothing.
			WithConfigUrl(url + "AdData.xml", () => output = Game.Capture(() => Game.Start()));
			return output;
		}
		finally { server.Close(); }
	}
}
