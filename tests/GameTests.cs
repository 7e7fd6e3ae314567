/*
 * Runs the example's Scene under xUnit, by default playing stage 5 with kills 2,0,1,3 and two
 * gifts. The tests then check what the scripts left in API's static settings, PlayerPrefs, the
 * board's labels, the game server's posts and the captured console. Each test's constructor sends
 * Console to its own StringWriter, so log checks see only that test's output. It also resets the
 * shared statics the tests rely on: AdMobAndroid's interstitial flag and the server's posts.
 * Dispose points the server back at its own folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so these run one at a time, each on a fresh scene of the example's.
public class GameTests : IDisposable
{
	static readonly string[] keys = { "appName", "store", "package", "link_store", "admob_banner", "admob_popup", "ga_key", "time_popup", "notify_id", "notify_api" };
	readonly StringWriter log = new StringWriter ();
	readonly Scene scene;

	/// <summary>
	/// AdMobAndroid's ready flag is static and may be left set by an earlier test. Clearing it
	/// before Console.SetOut keeps its displayInterstital line out of this test's log, which
	/// AdsFollowTheSettings checks.
	/// </summary>
	public GameTests ()
	{
		while (AdMobAndroid.isInterstitalReady ()) AdMobAndroid.displayInterstital ();
		Console.SetOut (log);
		scene = new Scene ();
		// The server is static and shared by all tests, so posts from earlier tests are dropped
		// here for the single-post check below.
		Scene.Server.Posts.Clear ();
	}

	public void Dispose () { Scene.Server.Folder = Path.Combine (AppContext.BaseDirectory, "server"); }

	void Play (int stage = 5, bool win = true) { scene.Play (stage, new[] { 2, 0, 1, 3 }, 2, win); }

	/// <summary>
	/// Reads a public static string field of API by name; for a key that API does not declare,
	/// GetField gives null and the call throws NullReferenceException.
	/// </summary>
	static string Setting (string key) { return (string)typeof (API).GetField (key).GetValue (null); }

	[Fact]
	public void SettingsArriveInApiAndPrefs ()
	{
		Play ();
		string[] served = { "Tank Game", "google", "com.example.tanks", "https://store.games.example/details?id=com.example.tanks", "banner-unit", "popup-unit", "ga-key", "60", "sender-id", "push-app-id" };
		Assert.Equal (served, keys.Select (Setting));
		Assert.Equal (served, keys.Select (k => PlayerPrefs.GetString (k)));
		// isCheck is 1 after the settings arrive and 0 after a failed download, as the
		// failed-download test below expects.
		Assert.Equal (1, PlayerPrefs.GetInt ("isCheck"));
		Assert.NotNull (scene.Api.GetComponent<GoogleAnalytics> ());
		Assert.NotNull (scene.Api.GetComponent<AndroidPlugin> ());
		Assert.NotNull (scene.Api.GetComponent<PushNotifier> ());
	}

	[Fact]
	public void AdsFollowTheSettings ()
	{
		Play ();
		// Matches the stub's AdMobAndroid.createBanner line: the served banner unit, the scene's
		// SmartBanner mode and its BottomCenter alignment.
		Assert.Contains ("createBanner banner-unit smartBanner BottomCenter", log.ToString ());
		Assert.Contains ("requestInterstital popup-unit", log.ToString ());
		Assert.DoesNotContain ("displayInterstital", log.ToString ());
		scene.Click ("ShowFull");
		Assert.Contains ("displayInterstital", log.ToString ());
		scene.Click ("Rate");
		Assert.Contains ("OpenURL market://details?id=com.example.tanks", log.ToString ());
	}

	[Fact]
	public void PushSignUpPostsTheDeviceWithItsToken ()
	{
		// As at the app's first start: no token has come yet.
		typeof (PushNotifier).GetField ("strPushToken", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, "");
		string token = null;
		// OneSignal's token is static for the run, so this callback, whose Start runs in Play's
		// first frame, gets the same token that the scripts post.
		OneSignal.GetIdsAvailable ((userId, pushToken) => token = pushToken);
		Play ();
		Assert.Equal (token, Assert.Single (Scene.Server.Posts) ["token"]);
		Assert.Equal (SystemInfo.deviceUniqueIdentifier, Scene.Server.Posts [0] ["deviceID"]);
	}

	[Fact]
	public void GamesListHoldsEachServedGame ()
	{
		Play ();
		Assert.Equal (new[] {
			"1|Tank Game|http://games.example/1.png|http://games.example/1|12|5|2026-01-02|10:00",
			"2|Tank Race|http://games.example/2.png|http://games.example/2|3|4|2026-02-03|11:30"
		}, scene.Data.lsGame.Select (g => string.Join ("|", g.ID, g.Name, g.Photo, g.Link, g.Share, g.Vote, g.Created, g.Time)));
	}

	[Fact]
	public void BoardTalliesTheStage ()
	{
		Play ();
		GameBoard board = scene.Board;
		// The four rows sum to 200 + 0 + 300 + 1200 = 1700; with two gifts the stage score is 1000
		// more, 2700.
		Assert.Equal ("2700", board.PScore.text);
		Assert.Equal (new[] { "2", "0", "1", "3" }, board.Tanks.Select (t => t.Tank.text));
		Assert.Equal (new[] { "200", "0", "300", "1200" }, board.Tanks.Select (t => t.Score.text));
		Assert.Equal ("6", board.Total.text);
		Assert.Equal ("2700", board.HiScore.text);
		Assert.Equal ("STATE 5", board.State.text);
		Assert.True (board.Win.activeSelf);
		Assert.False (board.GameOver.activeSelf);
		Assert.All (scene.Manager.Pool, o => Assert.False (o.activeSelf));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("requestInterstital popup-unit", log.ToString ());
	}

	[Fact]
	public void BoardButtonsLoadTheirLevels ()
	{
		Play ();
		scene.Click ("ButtonNext");
		Assert.Equal (6, PlayerPrefs.GetInt ("State"));
		Assert.Equal ("GameScene", Application.loadedLevelName);
		Application.loadedLevelName = null;
		scene.Click ("ButtonReplay");
		Assert.Equal ("GameScene", Application.loadedLevelName);
		// Cleared so that the hideBanner check sees only ButtonMenu's output.
		log.GetStringBuilder ().Clear ();
		scene.Click ("ButtonMenu");
		Assert.Contains ("hideBanner True", log.ToString ());
		Assert.Equal ("State", Application.loadedLevelName);
	}

	[Fact]
	public void FailedSettingsDownloadStillStartsAdsAndPushAndShowsTheBoard ()
	{
		scene.Api.UrlAPI = "http://api.games.example/missing.xml";
		Play ();
		Assert.Equal (0, PlayerPrefs.GetInt ("isCheck"));
		Assert.NotNull (scene.Api.GetComponent<AdsControll> ());
		Assert.NotNull (scene.Api.GetComponent<PushNotifier> ());
		Assert.True (scene.Board.Win.activeSelf);
	}

	[Fact]
	public void ShortSettingsLeaveTheRestEmptyAndNoGamesListLeavesItEmpty ()
	{
		// A temporary folder that holds only a short settings file, so no games list is served and
		// package and link_store are absent.
		Scene.Server.Folder = Directory.CreateTempSubdirectory ().FullName;
		File.WriteAllText (Path.Combine (Scene.Server.Folder, "settings.xml"), "<r><a/><b/><c/><data><appName>Short</appName><store>s</store></data></r>");
		Play ();
		Assert.Equal (new[] { "Short", "s", "", "" }, keys.Take (4).Select (Setting));
		Assert.Empty (scene.Data.lsGame);
	}

	[Fact]
	public void SecondApiDestroysItself ()
	{
		API second = new GameObject ("API").AddComponent<API> ();
		// False through Object's implicit bool, which is false once the object is destroyed.
		Assert.False (second);
		Assert.Same (scene.Api, API.Instance);
	}

	[Fact]
	public void LostStageShowsGameOverAndKeepsAHigherHiScore ()
	{
		PlayerPrefs.SetInt ("HiScore", 9000);
		Play (win: false);
		Assert.True (scene.Board.GameOver.activeSelf);
		Assert.False (scene.Board.Win.activeSelf);
		Assert.Equal ("9000", scene.Board.HiScore.text);
		Assert.Equal (9000, PlayerPrefs.GetInt ("HiScore"));
	}

	[Fact]
	public void ButtonNextAtTheLastStageGoesToTheMenu ()
	{
		Play (99);
		scene.Click ("ButtonNext");
		Assert.Equal (99, PlayerPrefs.GetInt ("State"));
		Assert.Equal ("State", Application.loadedLevelName);
	}
}
