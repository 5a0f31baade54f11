/*
 * Exercises pick-ups, power-ups, damage, barriers and the chasing dog by running a loaded scene
 * frame by frame through Play and checking the values that result in Constants and on scene
 * objects. Drop puts a tagged trigger on the rider so the scene's own trigger handling consumes
 * it. LooksAhead measures where the follow camera aims. Each test starts from Play.Scene or
 * Play.Fresh, which reset the host and reseed random numbers. Order matters within a test because
 * effects and chases end on timers, and only Play.For, Play.Until and Play.Key move time forward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
	/// <summary>A pick-up (or obstacle) as the scene holds one: a tagged trigger under a holder, on the rider.</summary>
	static GameObject Drop (GameScene s, string tag)
	{
		GameObject child = null;
		// The holder is placed on the rider, and SetParent with worldPositionStays false keeps the
		// child at zero local offset, so the trigger sits exactly on the rider.
		Host.Build (() => {
			GameObject holder = new GameObject (tag + "Holder");
			holder.transform.position = s.rider.transform.position;
			child = new GameObject (tag) { tag = tag };
			child.transform.SetParent (holder.transform, false);
			child.AddComponent<BoxCollider> ().isTrigger = true;
		});
		Host.Step (Play.Frame);
		// A destroyed Unity object converts to false, so callers that assert false on the result
		// are checking that the pick-up was consumed.
		return child;
	}

	/// <summary>Whether the camera looks the given units ahead of the rider.</summary>
	static bool LooksAhead (GameScene s, int units)
	{
		Transform camera = s.follow.transform, rider = s.rider.transform;
		// Passes when the camera's forward axis is within half a degree of the line from the
		// camera to a point units along the rider's forward axis; with units 2 that point is two
		// units in front of the rider.
		return Vector3.Angle (camera.forward, rider.position + rider.forward * units - camera.position) < 0.5f;
	}

	/// <summary>
	/// Waits up to 30 s for the first collected coin, which must be hidden, counted once and worth
	/// 3 on top of 2 per waypoint. Under double coins the second coin raises the count from 1 to 3,
	/// and ten seconds later the multiplier is back at 1.
	/// </summary>
	[Fact]
	public void CoinsAddScoreAndCoinsTwiceUnderDoubleCoinsAndHide ()
	{
		GameScene s = Play.Scene ();
		RotateCoins first = null;
		Assert.True (Play.Until (() => (first = s.coins.FirstOrDefault (c => c.isDestroyed)) != null, 30));
		Assert.False (first.gameObject.activeSelf);
		Assert.Equal (1, Constants.currentNumberOfCoins);
		Assert.Equal (2 * Constants.currentGameDistance + 3, Constants.currentScore);
		s.powerups.CheckPowerup (Constants.DOUBLE_COINS);
		Assert.True (Play.Until (() => s.coins.Count (c => c.isDestroyed) == 2, 10));
		Assert.Equal (3, Constants.currentNumberOfCoins);
		Play.For (10);
		Assert.Equal (1, Constants.coinMultiplier);
	}

	[Fact]
	public void EachPickupTagStartsItsPowerupWhichEndsAfterItsTime ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		float armor = Constants.currentArmorDamageMultiplier;
		// Each tag is dropped in turn and must be consumed at once, so the asserts below read
		// every effect while all of them are active.
		foreach (string tag in new[] { "speed", "magnet", "double", "indestructible", "precision", "armor", "health", "revive", "newspaper" })
			Assert.False (Drop (s, tag));
		Assert.Equal (13f, s.biker.speed);
		Assert.True (s.magnet.enabled);
		Assert.Equal (2, Constants.coinMultiplier);
		Assert.True (s.hitPoints.hasIndestructiblePowerup);
		Assert.True (s.powerups.precisionMarker.activeSelf);
		Assert.Equal (0.5f, Constants.currentArmorDamageMultiplier);
		Assert.Equal (20f, s.hitPoints.hp);
		Assert.Equal (4, Constants.numberOfRevives);
		Assert.Equal (35, Constants.numberOfNewspaper);
		// Every holder except the newspaper one must be gone, so consuming a pick-up removes its
		// holder as well as the tagged child.
		Assert.DoesNotContain (Object.FindObjectsOfType<Transform> (), t => t.name.EndsWith ("Holder") && t.name != "newspaperHolder");
		Play.For (10);
		Assert.Equal (5f, s.biker.speed);
		Assert.False (s.magnet.enabled);
		Assert.Equal (1, Constants.coinMultiplier);
		Assert.False (s.hitPoints.hasIndestructiblePowerup);
		Assert.False (s.powerups.precisionMarker.activeSelf);
		Assert.Equal (armor, Constants.currentArmorDamageMultiplier);
	}

	/// <summary>
	/// The second armor pick-up comes 5 s into the first. 10.1 s later both have run out, and an
	/// obstacle must cost the full 2 points, the same cost it has at multiplier 1 in the hits test.
	/// </summary>
	[Fact]
	public void OverlappingArmorPickupsEndWithFullDamage ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		Drop (s, "armor");
		Play.For (5);
		Drop (s, "armor");
		Play.For (10.1f);
		float hp = s.hitPoints.hp;
		Drop (s, "obstacle");
		Assert.Equal (hp - 2, s.hitPoints.hp);
	}

	/// <summary>
	/// A surprise must switch on exactly one of the six effects in the list.
	/// </summary>
	[Fact]
	public void SurpriseGrantsOneOfTheStoredKindsAndTheMagnetPullsCoinsIn ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		Drop (s, "surprise");
		Assert.Single (new[] { s.biker.speed > 5, s.magnet.enabled, Constants.coinMultiplier == 2, s.hitPoints.hasIndestructiblePowerup, s.powerups.precisionMarker.activeSelf, Constants.currentArmorDamageMultiplier > 0 }, true);
		s.magnet.enabled = true;
		// The nearest coin is moved 6 units to the rider's right, off its path, and the magnet
		// must collect it within 0.3 s.
		RotateCoins coin = s.coins.OrderBy (c => Vector3.Distance (c.transform.position, s.rider.transform.position)).First ();
		coin.transform.position = s.rider.transform.position + s.rider.transform.right * 6;
		Play.For (0.3f);
		Assert.True (coin.isDestroyed);
		Assert.Equal (1, Constants.currentNumberOfCoins);
	}

	/// <summary>
	/// The shown count drops at once on use, while the stored count drops only ten seconds later.
	/// The label reads 2, then 1 after the press; the stored count stays 2 until, 10.1 s later, it
	/// is 1.
	/// </summary>
	[Fact]
	public void PowerupButtonRunsTheStoredPowerupAndCountsItDownTenSecondsLater ()
	{
		Play.Fresh ();
		Constants.IncreaseNumberPowerupSpeed (1);
		GameScene s = GameScene.Load ();
		Play.For (0.1f);
		UsePowerup button = s.collectCoins.btnSpeed;
		Assert.Equal ("2", button.txtNumber.text);
		button.StartUsingPowerup ();
		Assert.Equal (13f, s.biker.speed);
		Assert.Equal ("1", button.txtNumber.text);
		Assert.Equal (2, Constants.GetNumberPowerupSpeed ());
		// A second press while the power-up is running keeps the speed at 13 and is not charged,
		// as the stored count of 1 after ten seconds shows.
		button.StartUsingPowerup ();
		Assert.Equal (13f, s.biker.speed);
		Play.For (10.1f);
		Assert.Equal (1, Constants.GetNumberPowerupSpeed ());
		Assert.Equal (5f, s.biker.speed);
		button.StartUsingPowerup ();
		Assert.Equal (13f, s.biker.speed);
		Assert.Equal (string.Empty, button.txtNumber.text);
		Play.For (10.1f);
		Assert.Equal (0, Constants.GetNumberPowerupSpeed ());
		Assert.False (button.GetComponent<UnityEngine.UI.Button> ().interactable);
		// A use must still be charged when the level is left right after the press: the count goes
		// from 1 to 0 across the reload.
		Constants.IncreaseNumberPowerupSpeed (1);
		button.StartUsingPowerup ();
		Application.LoadLevel ("GameScene");
		Host.Step (Play.Frame);
		Assert.Equal (0, Constants.GetNumberPowerupSpeed ());
	}

	/// <summary>
	/// With probabilities 0, 100 and 100, the first barrier can never pass and the second always
	/// does. The third stays hidden because only one barrier is shown.
	/// </summary>
	[Fact]
	public void BarrierGeneratorShowsAtMostTheFirstBarrierItsRollAllows ()
	{
		Play.Fresh ();
		BarrierGenerator generator = null;
		Host.Build (() => {
			generator = new GameObject ("Barriers").AddComponent<BarrierGenerator> ();
			generator.barriers = new[] { 0, 100, 100 }.Select (p => {
				Barrier b = new GameObject ("Barrier").AddComponent<Barrier> ();
				b.probability = p;
				return b;
			}).ToArray ();
		});
		Host.Step (Play.Frame);
		Assert.Equal (new[] { false, true, false }, generator.barriers.Select (b => b.gameObject.activeSelf));
	}

	/// <summary>
	/// Hit points traced: a car brings hp to 5 and slows the rider to 3.5, and an obstacle just
	/// after costs nothing. After 2.1 s the speed is back to 5 and an obstacle costs 2 (5 to 3). At
	/// armor multiplier 0.5 it costs 1 (3 to 2), and the indestructible flag blocks a car.
	/// </summary>
	[Fact]
	public void HitsCostHealthUntilGameOverStopsTheRunAndReviveRestoresTheLives ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		HitPoints hp = s.hitPoints;
		Drop (s, "car");
		Assert.Equal (5f, hp.hp);
		Assert.Equal (5, hp.hpImages.Count (i => i.activeSelf));
		Assert.Equal (3.5f, s.biker.speed);
		Drop (s, "obstacle");
		Assert.Equal (5f, hp.hp);
		Play.For (2.1f);
		Assert.Equal (5f, s.biker.speed);
		Drop (s, "obstacle");
		Assert.Equal (3f, hp.hp);
		Play.For (1);
		Constants.currentArmorDamageMultiplier = 0.5f;
		Drop (s, "obstacle");
		Assert.Equal (2f, hp.hp);
		Play.For (1);
		hp.hasIndestructiblePowerup = true;
		Drop (s, "car");
		Assert.Equal (2f, hp.hp);
		hp.hasIndestructiblePowerup = false;
		Play.For (1);
		Constants.numberOfCoins = 7;
		Play.Key (KeyCode.Space);
		Drop (s, "car");
		Assert.Equal (0f, hp.hp);
		Assert.True (s.gameOverPopup.activeSelf);
		Assert.True (Constants.GetNumberOfCoins () >= 7 && Constants.GetNumberOfCoins () == Constants.numberOfCoins);
		// After game over, a throw, a speed power-up and a second of play change nothing. The
		// rider stays put, no newspaper object exists, and the speed stays at the slowed 3.5.
		Vector3 stopped = s.rider.transform.position;
		Play.Key (KeyCode.Space);
		s.powerups.CheckPowerup (Constants.SPEED);
		Play.For (1);
		Assert.Equal (stopped, s.rider.transform.position);
		Assert.Equal (14, Constants.numberOfNewspaper);
		Assert.Empty (Object.FindObjectsOfType<NewsPapers> ());
		Assert.Equal (3.5f, s.biker.speed);
		hp.Revive ();
		Assert.All (hp.hpImages, i => Assert.True (i.activeSelf));
		hp.IncreaseNumberOfLives ();
		Assert.Equal (10f, hp.hp);
		Assert.True (hp.plusSign.activeSelf);
	}

	[Fact]
	public void DogChasesTheRiderUntilFarEnoughThenWalksBack ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		DogBehaviour dog = s.dog;
		Vector3 start = dog.transform.position;
		// For each pair, the dog is moved 100 units up for a tenth of a second and then onto the
		// rider. Only chance 100 with no other dog chasing starts a chase.
		foreach ((int chance, bool otherDogChasing) in new[] { (0, false), (100, true), (100, false) }) {
			dog.probability = chance;
			Constants.isSomeDogChasing = otherDogChasing;
			dog.transform.position = start + Vector3.up * 100;
			Play.For (0.1f);
			dog.transform.position = s.rider.transform.position;
			Play.For (0.1f);
			Assert.Equal (chance == 100 && !otherDogChasing, dog.getIsChasing ());
		}
		Assert.True (Constants.isSomeDogChasing);
		Assert.True (LooksAhead (s, 2));
		Assert.True (dog.GetComponent<EnemyAI> ().isMoving);
		Vector3 chased = dog.transform.position;
		Play.For (1);
		Assert.True (Vector3.Distance (dog.transform.position, chased) > 3);
		// With the rider at speed 12, the chase has ended within 9.5 s and the camera is back to
		// one unit ahead. Two seconds later the dog is at its start with its EnemyAI removed.
		s.biker.speed = 12;
		Play.For (9.5f);
		Assert.False (Constants.isSomeDogChasing);
		Assert.True (LooksAhead (s, 1));
		Play.For (2);
		Assert.Equal (start, dog.transform.position);
		Assert.Null (dog.GetComponent<EnemyAI> ());
		Assert.False (dog.getIsChasing ());
		// The dog is put on the rider, and a thrown paper is moved onto its smaller trigger; two
		// seconds later the dog is at its start. After 8.5 s more on the rider, a chase is running
		// again.
		dog.transform.position = s.rider.transform.position;
		Play.For (0.1f);
		Play.Key (KeyCode.Space);
		Assert.True (Play.Until (() => Object.FindObjectsOfType<NewsPapers> ().Any (), 1));
		Object.FindObjectsOfType<NewsPapers> ().Single ().transform.position = dog.smallerTrigger.transform.position;
		Play.For (2);
		Assert.Equal (start, dog.transform.position);
		dog.transform.position = s.rider.transform.position;
		Play.For (8.5f);
		Assert.True (Constants.isSomeDogChasing);
	}

	/// <summary>
	/// At speeds 12 and 5, a chase is started, the preset is changed and the chase is stopped. Two
	/// seconds later the camera must aim as far as the multiplier of the preset saved under the
	/// camera key.
	/// </summary>
	[Fact]
	public void AfterAChaseAtAnySpeedTheCameraLooksAsFarAsItsLastPreset ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		s.dog.probability = 100;
		foreach (float speed in new[] { 12f, 5f }) {
			s.biker.speed = speed;
			s.dog.transform.position = s.rider.transform.position;
			Play.For (0.1f);
			Assert.True (s.dog.getIsChasing ());
			s.cameraPresets.ChangeCamera ();
			// The dog is lifted 100 units away before StopChasing so it is no longer on the rider
			// when the chase ends.
			s.dog.transform.position += Vector3.up * 100;
			s.dog.StopChasing ();
			Play.For (2);
			Assert.True (LooksAhead (s, s.cameraPresets.lookMultipliers [PlayerPrefs.GetInt ("camera")]));
		}
	}

	/// <summary>
	/// A paper named newspaper placed on the dog's smaller trigger ends the chase, removes EnemyAI
	/// and sets achievement progress entry 37 to 1. Play Games is activated and authenticated
	/// first.
	/// </summary>
	[Fact]
	public void NewspaperStopsTheChasingDogAndATapStopsAWalkingDog ()
	{
		GameScene s = Play.Scene ();
		GooglePlayGames.PlayGamesPlatform.Activate ().localUser.Authenticate (ok => { });
		Play.For (0.1f);
		DogBehaviour dog = s.dog;
		dog.probability = 100;
		dog.transform.position = s.rider.transform.position;
		Play.For (0.1f);
		GameObject paper = Object.Instantiate (s.sendNews.newspaper);
		paper.name = "newspaper";
		paper.transform.position = dog.smallerTrigger.transform.position;
		Play.For (0.1f);
		Assert.False (Constants.isSomeDogChasing);
		Assert.Null (dog.GetComponent<EnemyAI> ());
		Assert.Equal (1, AchievementUnlock.achievementUnlock.achievementProgress [37]);

		// The walker is a copy of the car given speed 2. A tap stops it and plays attack, and 1.5
		// s later it moves at 3 with StartAnimation enabled again.
		MoveWaypoints walker = null;
		Host.Build (() => {
			walker = Object.Instantiate (s.car.gameObject).GetComponent<MoveWaypoints> ();
			walker.speed = 2;
			walker.gameObject.AddComponent<Animation> ();
			walker.gameObject.AddComponent<AudioSource> ();
			walker.gameObject.AddComponent<StartAnimation> ();
			walker.gameObject.AddComponent<ClickOnDog> ();
		});
		Play.For (0.1f);
		Assert.True (walker.animation.IsPlaying ("walk"));
		walker.SendMessage ("OnMouseDown");
		Play.For (0.1f);
		Assert.Equal (0f, walker.speed);
		Assert.True (walker.animation.IsPlaying ("attack"));
		Play.For (1.5f);
		Assert.Equal (3f, walker.speed);
		Assert.True (walker.GetComponent<StartAnimation> ().enabled);
	}
}
