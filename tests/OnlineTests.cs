/*
 * Tests of Google Play sign-in and achievements, the leaderboard and more-games downloads,
 * rewarded videos, the gift countdown, social links and the version label, each starting from
 * Play.Fresh. The network tests run twice: against a GameServers instance that serves Data over
 * HTTP at its Url, and against Down, where the request fails. WWW completes on a worker task, so
 * these tests wait with Play.Await rather than a fixed number of frames. The other tests move the
 * clock with Play.For and Host.Step, and set saved times in PlayerPrefs directly to stand for time
 * away.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

public class OnlineTests
{
	/// <summary>
	/// Expected boards from these scores: overall, the top five by score (Björn 90, Cy 70, Ana 50,
	/// Ed 30, Fa 20, with Di dropped); seven days keeps daysAgo under 7 (Björn 90, Ana 50, Fa 20,
	/// Di 10, leaving out Cy at 20 and Ed at 9). The first description holds a curly apostrophe and
	/// a trailing line break, which the game must show as "Don't sink.".
	/// </summary>
	const string Data = @"{ ""hmacKey"": ""HMAC_KEY_PLACEHOLDER"",
		""scores"": [ { ""username"": ""Ana"", ""score"": 50, ""daysAgo"": 1 }, { ""username"": ""Bj\u00f6rn"", ""score"": 90, ""daysAgo"": 2 },
			{ ""username"": ""Cy"", ""score"": 70, ""daysAgo"": 20 }, { ""username"": ""Di"", ""score"": 10, ""daysAgo"": 0 },
			{ ""username"": ""Ed"", ""score"": 30, ""daysAgo"": 9 }, { ""username"": ""Fa"", ""score"": 20, ""daysAgo"": 3 } ],
		""games"": [ { ""id"": ""1"", ""title"": ""Harbour Tug"", ""description"": ""Don\u2019t sink.\r\n"", ""thumb"": ""/thumbs/1.png"", ""android_url"": ""http://store.example/tug"" },
			{ ""id"": ""2"", ""title"": ""Turnip Relay"", ""description"": ""Pass it on."", ""thumb"": ""/thumbs/2.png"", ""android_url"": ""http://store.example/relay"" },
			{ ""id"": ""3"", ""title"": ""Kettle Watch"", ""description"": ""Mind the steam."", ""thumb"": ""/thumbs/3.png"", ""android_url"": ""http://store.example/kettle"" } ] }";

	/// <summary>An address where nothing listens.</summary>
	const string Down = "http://127.0.0.1:9";

	[Fact]
	public void SignInIsRememberedTakesTheNameOnceAndAchievementsReportTheirPercent ()
	{
		Play.Fresh ();
		LoginToGooglePlay login = null;
		AchievementUnlock achievements = null;
		Host.Build (() => {
			login = Make<LoginToGooglePlay> ("Connect");
			login.isSettingsButton = true;
			login.txtButtonConnect = Make<Text> ("Label");
			achievements = Make<AchievementUnlock> ("Achievements");
			// Twelve slots: the first ten finish at 4 steps, the last two at 100.
			achievements.achievementProgress.AddRange (new int[12]);
			achievements.achievementMax.AddRange (Enumerable.Repeat (4, 10).Concat (new[] { 100, 100 }));
		});
		Host.Step (Play.Frame);
		Assert.False (Social.localUser.authenticated);
		// Progress set before sign-in must leave the slot at 0.
		achievements.SetProgress (0);
		Assert.Equal (0, achievements.achievementProgress [0]);
		// Login signs in, takes the player name from the OS user name and relabels the button.
		login.Login ();
		Assert.True (Social.localUser.authenticated);
		Assert.Equal (Environment.UserName, Constants.GetPlayerName ());
		Assert.Equal ("CONNECTED WITH GOOGLE PLAY", login.txtButtonConnect.text);
		achievements.SetProgress (0);
		// One of 4 steps gives 25 percent, and the step is saved under "achievement0".
		Assert.Equal (25.0, PlayGamesPlatform.Instance.progress ["ACHIEVEMENT_ID_PLACEHOLDER_0"]);
		Assert.Equal (1, PlayerPrefs.GetInt ("achievement0"));
		achievements.SetProgress (10);
		achievements.SetProgress (10);
		Assert.Equal (100.0, PlayGamesPlatform.Instance.progress ["ACHIEVEMENT_ID_PLACEHOLDER_10"]);
		achievements.SetProgress (10);
		Assert.Equal (100, achievements.achievementProgress [10]);
		// Distance progress adds up: 99 reports 99 percent, and 5 more saves 104 while the report
		// stops at 100 percent.
		achievements.SetDistanceProgress (11, 99);
		Assert.Equal (99.0, PlayGamesPlatform.Instance.progress ["ACHIEVEMENT_ID_PLACEHOLDER_11"]);
		achievements.SetDistanceProgress (11, 5);
		Assert.Equal (104, PlayerPrefs.GetInt ("achievement11"));
		Assert.Equal (100.0, PlayGamesPlatform.Instance.progress ["ACHIEVEMENT_ID_PLACEHOLDER_11"]);

		Constants.SetPlayerName ("Rider");
		// The following build must sign in by itself, keep the name "Rider" rather than take the
		// OS name again, and read back 104 for slot 11.
		Play.Fresh (1, true);
		Host.Build (() => {
			Make<LoginToGooglePlay> ("Connect");
			Make<AchievementUnlock> ("Achievements").achievementProgress.AddRange (new int[12]);
		});
		Host.Step (Play.Frame);
		Assert.True (Social.localUser.authenticated);
		Assert.Equal ("Rider", Constants.GetPlayerName ());
		Assert.Equal (104, AchievementUnlock.achievementUnlock.achievementProgress [11]);
	}

	/// <summary>
	/// Builds a leaderboard under a Canvas with three inactive tab objects (overall, week,
	/// friends), each holding one template row with position, name and score texts; the list
	/// address is the server root plus "/scores/get_list".
	/// </summary>
	static LeaderboardScript Leaderboard (string url)
	{
		LeaderboardScript board = null;
		Host.Build (() => {
			Transform canvas = Make<Canvas> ("Canvas").transform;
			board = Make<LeaderboardScript> ("Leaderboard", canvas);
			board.leaderboardURL = url + "/scores/get_list";
			board.positions = Make<RectTransform> ("Positions", canvas);
			board.positions.localPosition = new Vector3 (0, 200, 0);
			board.errorWhileLoading = new GameObject ("Error");
			board.errorWhileLoading.SetActive (false);
			board.loadingMessage = new GameObject ("Loading");
			board.b = Make<Button> ("Tab");
			board.b.gameObject.AddComponent<Image> ();
			board.b.gameObject.AddComponent<ShowHideMenus> ();
			board.b.gameObject.AddComponent<ChangeBackgroundForButton> ();
			board.b.gameObject.AddComponent<Text> ();
			board.fbObject = Make<FacebookMethodScript> ("Facebook");
			board.tmpobjects = new[] { new GameObject ("Overall"), new GameObject ("Week"), new GameObject ("Friends") };
			foreach (GameObject t in board.tmpobjects)
				t.SetActive (false);
			GameObject[] rows = board.tmpobjects.Select (t => {
				LeaderboardUser row = Make<RectTransform> ("Row", t.transform).gameObject.AddComponent<LeaderboardUser> ();
				row.txtPosition = Make<Text> ("Position", row.transform);
				row.txtUsername = Make<Text> ("Name", row.transform);
				row.txtUserScore = Make<Text> ("Score", row.transform);
				return row.gameObject;
			}).ToArray ();
			board.usersOverall = rows [0];
			board.usersSevenDays = rows [1];
			board.usersFacebook = rows [2];
		});
		return board;
	}

	[Fact]
	public void LeaderboardsFillTheOverallAndSevenDayBoardsFromTheSignedRequest ()
	{
		Play.Fresh ();
		using (GameServers servers = new GameServers (Data)) {
			LeaderboardScript board = Leaderboard (servers.Url);
			// Waits for the download: the loading message is hidden once the response has been
			// handled.
			Assert.True (Play.Await (() => !board.loadingMessage.activeSelf));
			Play.For (0.1f);
			// Lists a tab's rows in position order as "position name score".
			string[] Rows (GameObject t) { return t.GetComponentsInChildren<LeaderboardUser> ().OrderBy (u => u.position).Select (u => u.position + " " + u.txtUsername.text + " " + u.txtUserScore.text).ToArray (); }
			Assert.Equal (new[] { "1 Björn 90", "2 Cy 70", "3 Ana 50", "4 Ed 30", "5 Fa 20" }, Rows (board.tmpobjects [0]));
			Assert.Equal (new[] { "1 Björn 90", "2 Ana 50", "3 Fa 20", "4 Di 10" }, Rows (board.tmpobjects [1]));
			Assert.Equal (155f, board.tmpobjects [0].transform.GetChild (1).localPosition.y);
			// The friends tab must stay inactive and no error show.
			Assert.False (board.tmpobjects [2].activeSelf);
			Assert.False (board.errorWhileLoading.activeSelf);
			// Disabling and enabling the board loads again; the overall tab must still hold five
			// rows, not ten.
			board.gameObject.SetActive (false);
			board.gameObject.SetActive (true);
			Assert.True (Play.Await (() => !board.loadingMessage.activeSelf));
			Play.For (0.1f);
			Assert.Equal (5, Rows (board.tmpobjects [0]).Length);
		}
		Play.Fresh ();
		LeaderboardScript down = Leaderboard (Down);
		// With nothing listening, the error object shows and the loading message goes away.
		Assert.True (Play.Await (() => down.errorWhileLoading.activeSelf));
		Assert.False (down.loadingMessage.activeSelf);
	}

	/// <summary>
	/// Builds the more-games screen with a card template under a Canvas and two steppers, +1 and
	/// −1, that share its title, description and buttons.
	/// </summary>
	static DownloadMoreGames MoreGames (string url, out MoreGamesChangeImage next, out MoreGamesChangeImage previous)
	{
		DownloadMoreGames more = null;
		MoreGamesChangeImage n = null, p = null;
		Host.Build (() => {
			more = Make<DownloadMoreGames> ("MoreGames");
			more.mainURL = url;
			more.tmpObject = Make<RawImage> ("Card", Make<Canvas> ("Cards").transform).gameObject;
			more.tmpObject.AddComponent<MoreGames> ();
			more.mgd = Make<MoreGamesDownload> ("Download");
			more.loadingText = Make<Text> ("Loading");
			more.btnNext = Make<Button> ("Next");
			more.btnPrevious = Make<Button> ("Previous");
			more.gameTitle = Make<Text> ("Title");
			more.gameDescription = Make<Text> ("Description");
			more.gameDescriptionContainer = new GameObject ("Details");
			foreach (int step in new[] { 1, -1 }) {
				MoreGamesChangeImage c = Make<MoreGamesChangeImage> ("Step" + step);
				c.dmg = more;
				c.step = step;
				c.gameTitle = more.gameTitle;
				c.gameDescription = more.gameDescription;
				c.buttonNext = more.btnNext;
				c.buttonPrevious = more.btnPrevious;
				if (step == 1) n = c; else p = c;
			}
		});
		next = n;
		previous = p;
		return more;
	}

	[Fact]
	public void MoreGamesShowsOneCardPerGameStepsWithWrapAndOpensTheShownGame ()
	{
		Play.Fresh ();
		using (GameServers servers = new GameServers (Data)) {
			MoreGamesChangeImage next, previous;
			DownloadMoreGames more = MoreGames (servers.Url, out next, out previous);
			// One card per game, with the first game's title and its cleaned description shown.
			Assert.True (Play.Await (() => !more.loadingText.gameObject.activeSelf));
			Assert.Equal (3, more.GetListMoreGamesObjects ().Count);
			Assert.Equal ("Harbour Tug", more.gameTitle.text);
			Assert.Equal ("Don't sink.", more.gameDescription.text);
			// Thumbnails arrive through further downloads, so the test waits until every card has
			// a texture; only the shown card is visible (alpha above 0).
			Assert.True (Play.Await (() => more.GetListMoreGamesObjects ().All (c => c.GetComponent<RawImage> ().texture != null)));
			Assert.True (more.GetListMoreGamesObjects () [0].GetComponent<RawImage> ().color.a > 0);
			Assert.Equal (0f, more.GetListMoreGamesObjects () [1].GetComponent<RawImage> ().color.a);
			// Stepping back from the first card wraps to the last, "Kettle Watch"; the buttons are
			// interactable again after 0.6 s.
			previous.ChangeImage ();
			Assert.Equal ("Kettle Watch", more.gameTitle.text);
			Play.For (0.6f);
			Assert.True (next.buttonNext.interactable);
			// From the third card, next wraps to the first and next again gives the second,
			// "Turnip Relay".
			next.ChangeImage ();
			Play.For (0.6f);
			next.ChangeImage ();
			Assert.Equal ("Turnip Relay", more.gameTitle.text);
			// Opens the android_url of the game that is shown.
			more.mgd.OpenURL ();
			Assert.Equal ("http://store.example/relay", Application.openedURLs.Last ());
		}
		Play.Fresh ();
		MoreGamesChangeImage n2, p2;
		DownloadMoreGames down = MoreGames (Down, out n2, out p2);
		// A failed download shows this text and leaves Next disabled.
		Assert.True (Play.Await (() => down.loadingText.text == "Error while loading data"));
		Assert.False (down.btnNext.interactable);
	}

	[Fact]
	public void DailyVideoShowsOncePerDayAndRewardsAndTheReviveVideoAddsRevives ()
	{
		Play.Fresh ();
		WatchVideo daily = null, revive = null;
		Host.Build (() => {
			foreach (bool forRevive in new[] { false, true }) {
				WatchVideo v = Make<WatchVideo> ("Watch", new GameObject ("Holder").transform);
				v.showText = new GameObject ("Popup");
				v.showText.AddComponent<Animator> ();
				v.isButtonForRevive = forRevive;
				v.txtForPopupInfo = Make<Text> ("Info");
				v.txtNumberOfRevives = Make<Text> ("Revives");
				if (forRevive) revive = v; else daily = v;
			}
		});
		Host.Step (Play.Frame);
		GameObject holder = daily.transform.parent.gameObject;
		Assert.True (holder.activeSelf);
		// A skipped video must give no reward: neither the daily flag nor the revive count
		// changes.
		Advertisement.result = ShowResult.Skipped;
		daily.Watch ();
		revive.WatchVideoAtEndOfGame ();
		Assert.Equal (0, Constants.IsWatchVideoClicked ());
		Assert.Equal (Constants.numberOfRevives, Constants.GetNumberOfRevives ());
		Advertisement.result = ShowResult.Finished;
		// Three ads shown so far (two skipped, one finished); the finished daily video sets the
		// flag.
		daily.Watch ();
		Assert.Equal (3, Advertisement.shown);
		Assert.Equal (1, Constants.IsWatchVideoClicked ());
		// Within 2.1 s the holder hides, and enabling it again on the same day hides it once more.
		Play.For (2.1f);
		Assert.False (holder.activeSelf);
		holder.SetActive (true);
		Assert.False (holder.activeSelf);
		// "last_time" holds DateTime.ToBinary as text; 25 hours back lets the holder show and
		// clears the flag.
		PlayerPrefs.SetString ("last_time", DateTime.Now.AddHours (-25).ToBinary ().ToString ());
		holder.SetActive (true);
		Assert.True (holder.activeSelf);
		Assert.Equal (0, Constants.IsWatchVideoClicked ());

		// A finished revive video adds one revive, updates its label and shows the reward message.
		int revives = Constants.numberOfRevives + 1;
		revive.WatchVideoAtEndOfGame ();
		Assert.Equal (revives, Constants.GetNumberOfRevives ());
		Assert.Equal (revives.ToString (), revive.txtNumberOfRevives.text);
		Assert.Equal ("YOU HAVE RECEIVED 1 ENERGIZER", revive.txtForPopupInfo.text);
		// After a frame in state "1" the popup's animator must hold 3 in "first".
		revive.showText.GetComponent<Animator> ().Play ("1");
		Host.Step (Play.Frame);
		Assert.Equal (3, revive.showText.GetComponent<Animator> ().GetInteger ("first"));
	}

	[Fact]
	public void GiftCountdownCountsDownAcrossADisableOffersTheGiftAndRestarts ()
	{
		Play.Fresh ();
		CountDownTimer timer = null;
		Host.Build (() => {
			timer = Make<CountDownTimer> ("Gift");
			timer.gift = new GameObject ("Box");
			timer.gift.AddComponent<Animator> ();
			timer.giftCollider = timer.gift.AddComponent<BoxCollider> ();
			timer.giftCollider.enabled = false;
			timer.txtCoinGift = Make<Text> ("Label");
		});
		// With no saved time, the gift is offered at once and its collider is enabled.
		Host.Step (Play.Frame);
		Assert.Equal ("Pick up the gift", timer.txtCoinGift.text);
		Assert.True (timer.giftCollider.enabled);
		// ResetValues restarts the countdown; the collider is off by 3.6 s and the label reads 57
		// s one second later.
		timer.ResetValues ();
		Play.For (3.6f);
		Assert.False (timer.giftCollider.enabled);
		Play.For (1);
		Assert.Equal ("00:00:57", timer.txtCoinGift.text);
		timer.gameObject.SetActive (false);
		// "sysString0" holds DateTime.ToBinary as text; moving it 30 s back while the timer is
		// disabled must change the label on enable to 27 s, so the countdown follows the saved
		// time and not only the frames run.
		PlayerPrefs.SetString ("sysString0", DateTime.Now.AddSeconds (-30).ToBinary ().ToString ());
		timer.gameObject.SetActive (true);
		Host.Step (Play.Frame);
		Assert.Equal ("00:00:27", timer.txtCoinGift.text);
		// Losing and regaining focus must also re-read the saved time: 20 s back gives 7 s left.
		timer.OnApplicationFocus (false);
		PlayerPrefs.SetString ("sysString0", DateTime.Now.AddSeconds (-20).ToBinary ().ToString ());
		timer.OnApplicationFocus (true);
		Host.Step (Play.Frame);
		Assert.Equal ("00:00:07", timer.txtCoinGift.text);
		// When the countdown ends the gift is offered again and "is_showed_object0" is set to 1.
		Play.For (29);
		Assert.Equal ("Pick up the gift", timer.txtCoinGift.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("is_showed_object0"));
	}

	[Fact]
	public void SocialLinksOpenTheirAddressSaveTheirFlagAndSwitchToDone ()
	{
		Play.Fresh ();
		LikeFollow like = null;
		Host.Build (() => {
			like = Make<LikeFollow> ("Twitter");
			like.socialNetworkID = 2;
			like.url = "http://social.example/follow";
			like.gameObject.AddComponent<MeshRenderer> ();
			like.pressedState = Make<MeshRenderer> ("Pressed").gameObject;
			like.disabledState = new GameObject ("Done");
		});
		// Before any click the pressed state shows and the done state is hidden.
		Assert.True (like.pressedState.activeSelf);
		Assert.False (like.disabledState.activeSelf);
		// A click opens the link, saves the flag that IsTwitterFollowed reads for network 2, and
		// after 1.1 s hides the button and shows the done state.
		like.SendMessage ("OnMouseDown");
		Assert.Equal ("http://social.example/follow", Application.openedURLs.Single ());
		Assert.Equal (1, Constants.IsTwitterFollowed ());
		Play.For (1.1f);
		Assert.False (like.gameObject.activeSelf);
		Assert.True (like.disabledState.activeSelf);
		// Both link components go through Application.OpenURL, so their addresses follow the first
		// one in openedURLs, in order.
		OpenURL link = Make<OpenURL> ("Link");
		link.URL = "http://site.example/";
		link.GoToURL ();
		Make<VisitWebsite> ("Visit").OpenURL ();
		Assert.Equal (new[] { "http://site.example/", "http://studio.example/" }, Application.openedURLs.Skip (1));
	}

	[Fact]
	public void VersionLabelShowsVersionOverOneHundredAndRisesOnANewDaysRedraw ()
	{
		Play.Fresh ();
		VersionSystem v = null;
		Host.Build (() => {
			v = Make<VersionSystem> ("Version");
			v.txtVersion = Make<Text> ("Label");
			v.increment = "v";
			v.decrement = " beta";
			// Version 123 must show as 1.23 between the increment prefix and the decrement suffix.
			v.version = 123;
			v.date = DateTime.Now.Day;
		});
		Host.Step (Play.Frame);
		Assert.Equal ("v1.23 beta", v.txtVersion.text);
		// With today's day stored, a redraw leaves the number unchanged.
		v.SendMessage ("OnDrawGizmos");
		Host.Step (Play.Frame);
		Assert.Equal ("v1.23 beta", v.txtVersion.text);
		// With another day stored, two redraws raise the version only once, to 1.24.
		v.date = 0;
		v.SendMessage ("OnDrawGizmos");
		v.SendMessage ("OnDrawGizmos");
		Host.Step (Play.Frame);
		Assert.Equal ("v1.24 beta", v.txtVersion.text);
	}
}
