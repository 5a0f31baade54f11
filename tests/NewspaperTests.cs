/*
 * Tests of throwing newspapers, mailbox scoring, the statistics labels, the tutorial and letter
 * pickups, each starting a game with Play.Scene and riding in simulated time. Local gives a
 * component's position in the rider's own frame, which ThrowAtNextMailbox uses to wait until a
 * throw will meet the next mailbox on the right before pressing Space. Unscored removes the
 * distance and coin parts of the score, so the points from mailboxes can be checked on their own.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewspaperTests
{
	/// <summary>
	/// InverseTransformPoint of the rider's transform: z grows ahead of the rider and x grows to
	/// the right, in the rider's units.
	/// </summary>
	static Vector3 Local (GameScene s, Component c) { return s.rider.transform.InverseTransformPoint (c.transform.position); }

	/// <summary>
	/// Rides until a paper thrown now hits the middle of the next mailbox on the right, then throws: the
	/// paper leaves after 0.2 s, goes as far forward as sideways and meets the box 2.2 short of its middle.
	/// </summary>
	static Mailbox ThrowAtNextMailbox (GameScene s, bool bad)
	{
		Mailbox m = null;
		// The box must be more than 5 to the right, and its forward distance must be within 0.5 of
		// x + 0.2 × speed − 2.2; e.g. speed 15 and x = 8 need z near 8 + 3 − 2.2 = 8.8. Gives up
		// after 30 s of riding.
		Assert.True (Play.Until (() => (m = s.mailboxes.FirstOrDefault (b => Local (s, b).x > 5 && System.Math.Abs (Local (s, b).z - 0.2f * s.biker.speed - Local (s, b).x + 2.2f) < 0.5f)) != null, 30));
		// The kind is set after the box is picked, so it cannot change between choosing and
		// throwing.
		m.isBadMailbox = bad;
		Play.Key (KeyCode.Space);
		return m;
	}

	/// <summary>
	/// Score minus 2 per meter and 3 per coin; the tests expect 10 after a good mailbox and −5
	/// after a bad one.
	/// </summary>
	static int Unscored () { return Constants.currentScore - 2 * Constants.currentGameDistance - 3 * Constants.currentNumberOfCoins; }

	[Fact]
	public void NewspaperThrownIntoAGoodMailboxScoresAndTheMailboxRerolls ()
	{
		GameScene s = Play.Scene ();
		// With PlayGamesPlatform active and signed in, achievement progress gets reported to
		// PlayGamesPlatform.Instance.progress, checked below.
		PlayGamesPlatform.Activate ().localUser.Authenticate (ok => { });
		// A fixed speed makes the aim in ThrowAtNextMailbox match the speed the ride uses, powerup
		// bonus included.
		s.biker.speed = 15 + s.powerups.speedUp;
		Mailbox m = ThrowAtNextMailbox (s, false);
		// The count drops as Space is pressed, while the paper object appears only after the 0.2 s
		// delay.
		Assert.Equal (14, Constants.numberOfNewspaper);
		Assert.Empty (Object.FindObjectsOfType<NewsPapers> ());
		Play.For (0.2f);
		// The paper's forward speed exceeds the biker's, so it carries the ride speed plus its own
		// throw.
		Assert.True (Vector3.Dot (Object.FindObjectsOfType<NewsPapers> ().Single ().rigidbody.velocity, s.rider.transform.forward) > s.biker.speed);
		Assert.True (Play.Until (() => Constants.pointsBlueMailbox == 1, 1));
		Assert.Equal (10, Unscored ());
		// Right after the good hit the box reads as bad; after it is passed and 5 s more, it reads
		// as good again, as the end of the test checks.
		Assert.True (m.isBadMailbox);
		Assert.True (Object.FindObjectOfType<HitMailEffect> ().goodEffect.activeSelf);
		Assert.True (m.bossCustomerContainer.GetComponentsInChildren<ShowBossOrCustomer> ().Single (p => !p.isBoss).person.activeSelf);
		Assert.All (AchievementUnlock.achievementUnlock.achievementProgress.Take (10), p => Assert.Equal (1, p));
		Assert.Equal (10.0, PlayGamesPlatform.Instance.progress ["ACHIEVEMENT_ID_PLACEHOLDER_0"]);
		// Passing a box that was hit must count neither as a missed good mailbox nor as a red
		// point.
		Assert.True (Play.Until (() => Local (s, m).z < -1, 1));
		Assert.Equal (0, Constants.numberOfMissedGoodMailboxes);
		Assert.Equal (0, Constants.pointsRedMailbox);
		Play.For (5);
		Assert.Null (Object.FindObjectOfType<HitMailEffect> ());
		Assert.False (m.isBadMailbox);
		// Host.errors collects what went wrong during frames; the whole run must leave it empty.
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void BadMailboxCostsFiveShowsTheBossAndAPassedGoodOneCountsAsMissed ()
	{
		GameScene s = Play.Scene ();
		Mailbox bad = ThrowAtNextMailbox (s, true);
		Assert.True (Play.Until (() => Constants.pointsRedMailbox == 1, 1));
		Assert.Equal (-5, Unscored ());
		Assert.Equal (1, Constants.numberOfInsertedIntoBadMailboxes);
		HitMailEffect effect = Object.FindObjectOfType<HitMailEffect> ();
		Assert.True (effect.badEffect.activeSelf && !effect.goodEffect.activeSelf);
		Assert.True (bad.bossCustomerContainer.GetComponentsInChildren<ShowBossOrCustomer> ().Single (p => p.isBoss).person.activeSelf);
		// The nearest box ahead (z > 2) on the right is made good and then ridden past without a
		// throw.
		Mailbox next = s.mailboxes.Where (b => Local (s, b).z > 2 && Local (s, b).x > 0).OrderBy (b => Local (s, b).z).First ();
		next.isBadMailbox = false;
		Assert.True (Play.Until (() => Local (s, next).z < 0, 10));
		Play.For (0.1f);
		// Passing it counts one missed good mailbox and adds a second red point next to the one
		// from the bad hit.
		Assert.Equal (1, Constants.numberOfMissedGoodMailboxes);
		Assert.Equal (2, Constants.pointsRedMailbox);
	}

	[Fact]
	public void WithNoNewspapersLeftNothingIsThrown ()
	{
		Play.Scene ();
		Play.For (0.1f);
		// Zeroed after 0.1 s of play; pressing Space then must spawn nothing and leave the count
		// at 0.
		Constants.numberOfNewspaper = 0;
		Play.Key (KeyCode.Space);
		Play.For (0.5f);
		Assert.Empty (Object.FindObjectsOfType<NewsPapers> ());
		Assert.Equal (0, Constants.numberOfNewspaper);
	}

	[Fact]
	public void PrecisionPowerupAimsThePaperAtTheNearestGoodMailbox ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		foreach (Mailbox b in s.mailboxes)
			b.isBadMailbox = true;
		// The first mailbox found stands just behind the rider: bad and nearer than the good one.
		Mailbox seed = Object.FindObjectsOfType<Mailbox> () [0];
		seed.transform.position = s.rider.transform.position - s.rider.transform.forward * 3;
		// The target is the nearest box other than the one just moved, so the powerup has to skip
		// a nearer but bad one.
		Mailbox target = s.mailboxes.Where (b => b != seed).OrderBy (b => Vector3.Distance (b.transform.position, s.rider.transform.position)).First ();
		target.isBadMailbox = false;
		s.powerups.CheckPowerup (Constants.PRECISION);
		Play.Key (KeyCode.Space);
		Play.For (0.2f);
		NewsPapers paper = Object.FindObjectOfType<NewsPapers> ();
		Vector3 toTarget = target.transform.position - paper.transform.position;
		// Only the horizontal direction is compared: the paper's velocity must point within 1
		// degree of the target, ignoring height.
		Assert.True (Vector3.Angle (paper.GetComponent<Rigidbody> ().velocity, new Vector3 (toTarget.x, 0, toTarget.z)) < 1);
		Assert.True (Play.Until (() => Constants.pointsBlueMailbox == 1, 2));
		Assert.Equal (0, Constants.pointsRedMailbox);
	}

	[Fact]
	public void StatisticsLabelsSuccessBarAndGameOverSummaryShowTheRun ()
	{
		GameScene s = Play.Scene ();
		ThrowAtNextMailbox (s, false);
		Play.For (1);
		ThrowAtNextMailbox (s, true);
		Play.For (1);
		Statistics st = s.statistics;
		// After one good and one bad throw: "+1" for blue, the red count with a minus sign, 13
		// papers left and the first bar scaled to 1 over the number thrown.
		Assert.Equal ("+1", st.txtBlueMailbox.text);
		Assert.Equal ("-" + Constants.pointsRedMailbox, st.txtRedMailbox.text);
		Assert.Equal (Constants.currentScore.ToString (), st.txtScore.text);
		Assert.Equal (Constants.currentNumberOfCoins.ToString (), st.txtNumberOfCoins.text);
		Assert.Equal (Constants.currentGameDistance.ToString (), st.txtDistance.text);
		Assert.Equal ("13", st.txtNumberOfNewspapers.text);
		Assert.Equal (1f / Constants.numberOfThrownNewspaper, st.fillBar1.localScale.x);
		int meters = Constants.currentGameDistance;
		s.gameOverPopup.SetActive (true);
		s.writeStatistics.ShowStatistics ();
		// The summary text starts hidden and must show within 1.1 s.
		Assert.False (s.writeStatistics.txtStatistics.gameObject.activeSelf);
		Play.For (1.1f);
		Assert.True (s.writeStatistics.txtStatistics.gameObject.activeSelf);
		Assert.Contains ("RIDING FOR <color=#0078bd>" + meters + " METERS</color>", s.writeStatistics.txtStatistics.text);
		Assert.Contains ("PUT NEWSPAPERS <color=#0078bd>1 TIMES</color>", s.writeStatistics.txtStatistics.text);
		Assert.Contains ("THEM <color=#9f0601>1 TIMES</color> INTO THE WRONG ONES AND PASSED BY <color=#9f0601>" + Constants.numberOfMissedGoodMailboxes, s.writeStatistics.txtStatistics.text);
		Assert.Equal ("N°1          " + Constants.gameoOverDateTime, s.writeStatistics.txtDate.text);
	}

	[Fact]
	public void TutorialRunsOnTheFirstRunWaitsForAGoodHitAndHidesLater ()
	{
		GameScene s = Play.Scene ();
		Tutorial t = s.tutorial;
		// At 3 s the first swipe text and arrow are full and the left button's animator gets
		// "startAnimating" within a second.
		Play.For (3);
		Assert.Equal (1f, t.swipeText.fillAmount);
		Assert.Equal (1f, t.swipeLeft.fillAmount);
		Assert.True (Play.Until (() => t.buttonLeft.GetComponent<Animator> ().GetBool ("startAnimating"), 1));
		// By 13 s the second text is full, the left arrow is hidden and mailboxes are checked
		// every frame.
		Play.For (10);
		Assert.Equal (1f, t.swipeText2.fillAmount);
		Assert.False (t.swipeLeft.gameObject.activeSelf);
		Assert.True (Constants.checkEveryFrameMailboxes);
		// At 18 s the third text is still empty: it waits for a good hit, given here by calling
		// Hit on a good box directly.
		Play.For (5);
		Assert.Equal (0f, t.swipeText3.fillAmount);
		s.mailboxes [0].isBadMailbox = false;
		s.mailboxes [0].Hit ();
		Play.For (3);
		Assert.Equal (1f, t.swipeText3.fillAmount);
		Play.For (6);
		Assert.True (t.powerupsSmallArrows.All (a => a.activeSelf));
		// On a second load no image named "Swipe…" remains, so the tutorial runs only on the first
		// run.
		Host.Load ("GameScene");
		Play.For (0.1f);
		Assert.DoesNotContain (Object.FindObjectsOfType<Image> (), i => i.name.StartsWith ("Swipe"));
	}

	[Fact]
	public void LetterOfTheWordReachesTheRiderAndShowsItsLabelFiveSeconds ()
	{
		GameScene s = Play.Scene ();
		CollectLetters letters = s.rider.GetComponent<CollectLetters> ();
		// s.letter turns false once the letter is destroyed; up to 60 s are allowed for it to
		// reach the rider, and its label must go within 5.1 s.
		Assert.True (Play.Until (() => !s.letter, 60));
		Assert.Equal ("B", letters.collectedLetters.Single ().value);
		Assert.True (letters.isShowingGUI);
		Play.For (5.1f);
		Assert.False (letters.isShowingGUI);
	}
}
