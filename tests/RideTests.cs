/*
 * Drives the loaded scene through Play to check riding: route following and scoring, lane changes,
 * the speed and obstacle steps by distance, the turn arrow, a short street, camera presets, and
 * how street objects react to taps. Each test starts from Play.Scene and moves time only through
 * Play.For, Play.Key and Play.Until, which step the host in frames of 0.02 s.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests
{
	/// <summary>
	/// Once a second for 60 s, the street nearest the rider is recorded. All four streets must be
	/// visited, and no error may be logged.
	/// </summary>
	[Fact]
	public void RiderRidesTheRouteStreetToStreetAndScoresEachWaypoint ()
	{
		GameScene s = Play.Scene ();
		HashSet<Transform> streets = new HashSet<Transform> ();
		for (int second = 0; second < 60; second++) {
			Play.For (1);
			streets.Add (s.streets.OrderBy (t => Vector3.Distance (t.position, s.rider.transform.position)).First ());
		}
		Assert.Equal (4, streets.Count);
		Assert.True (Constants.currentGameDistance > 40);
		// Nothing was thrown, so the score is 2 a waypoint and 3 a coin.
		Assert.Equal (2 * Constants.currentGameDistance + 3 * Constants.currentNumberOfCoins, Constants.currentScore);
		Assert.Empty (Host.errors);
	}

	/// <summary>
	/// From the starting lane, two D presses give lane 3, three more stop at 4, and six A presses
	/// stop at 0. The origin's x in the rider's frame falling by more than 3 shows that the body
	/// moved sideways as well.
	/// </summary>
	[Fact]
	public void LaneKeysMoveOneLaneAtATimeWithinZeroToFour ()
	{
		GameScene s = Play.Scene ();
		Play.For (1);
		Vector3 before = s.rider.transform.InverseTransformPoint (Vector3.zero);
		Play.Key (KeyCode.D);
		Play.Key (KeyCode.D);
		Assert.Equal (3, s.biker.lane);
		for (int i = 0; i < 3; i++) {
			Play.Key (KeyCode.D);
			Play.For (0.2f);
		}
		Assert.Equal (4, s.biker.lane);
		Play.For (1);
		Assert.True (s.rider.transform.InverseTransformPoint (Vector3.zero).x < before.x - 3);
		for (int i = 0; i < 6; i++) {
			Play.Key (KeyCode.A);
			Play.For (0.2f);
		}
		Assert.Equal (0, s.biker.lane);
	}

	/// <summary>
	/// Setting distance just below each step lets Until wait for the crossing. At 50 the speed is 6
	/// and no obstacle shows; at 100 it is 7, and two each of obstacles, streetlights and
	/// signboards are shown.
	/// </summary>
	[Fact]
	public void SpeedRisesAtFiftyAndMoreObstaclesShowAtOneHundred ()
	{
		GameScene s = Play.Scene ();
		Play.For (0.1f);
		Constants.distance = 49;
		Assert.True (Play.Until (() => Constants.distance == 50, 5));
		Play.For (0.1f);
		Assert.Equal (6f, s.biker.speed);
		Assert.DoesNotContain (s.obstacles.objects, o => o.activeSelf);
		Constants.distance = 99;
		Assert.True (Play.Until (() => Constants.distance == 100, 5));
		Play.For (0.1f);
		Assert.Equal (7f, s.biker.speed);
		Assert.Equal (2, s.obstacles.objects.Count (o => o.activeSelf));
		Assert.Equal (2, s.streetlights.objects.Count (o => o.activeSelf));
		Assert.Equal (2, s.signboards.objects.Count (o => o.activeSelf));
	}

	[Fact]
	public void TurnArrowShowsAtTheNextCrossingAndHidesAgain ()
	{
		GameScene s = Play.Scene ();
		Assert.True (Play.Until (() => s.turn.arrow.activeSelf, 20));
		// The waypoint nearest the arrow must be the last child of its street.
		Transform last = s.streets.SelectMany (t => t.GetComponentsInChildren<Waypoint> ()).OrderBy (w => Vector3.Distance (w.transform.position, s.turn.arrow.transform.position)).First ().transform;
		Assert.Equal (last.parent.GetChild (last.parent.childCount - 1), last);
		Assert.True (Play.Until (() => !s.turn.arrow.activeSelf, 1.5f));
	}

	[Fact]
	public void TurningIntoAStreetOfTwoWaypointsWithFewPapersRidesOn ()
	{
		// With seed 2, newspapers at 5 and the car hidden, the street after the nearest one
		// (wrapping after 4) is cut down to two waypoints.
		GameScene s = Play.Scene (2);
		Play.For (Play.Frame);
		Constants.numberOfNewspaper = 5;
		s.car.gameObject.SetActive (false);
		Transform here = s.streets.OrderBy (t => Vector3.Distance (t.GetChild (0).position, s.rider.transform.position)).First ();
		Transform next = s.streets [(s.streets.IndexOf (here) + 1) % 4];
		while (next.childCount > 2)
			Object.DestroyImmediate (next.GetChild (2).gameObject);
		// DestroyImmediate leaves destroyed references in the connection lists; these compare
		// equal to null and are dropped here.
		foreach (Waypoint w in Object.FindObjectsOfType<Waypoint> ())
			w.connections.RemoveAll (c => c == null);
		// Until stops early on any logged error, so a failure shows up as errors rather than as a
		// 20 s wait.
		Assert.True (Play.Until (() => Host.errors.Count > 0 || Vector3.Distance (s.rider.transform.position, next.GetChild (0).position) < 3, 20));
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void CameraPresetsCycleWithWrapAreSavedAndTheCameraFollows ()
	{
		GameScene s = Play.Scene ();
		ChangeCameraSmooth presets = s.cameraPresets;
		// Each change moves one preset forward, wrapping over three: 1, 2, 0, 1. Position, look
		// multiplier, far clip and exactly one lit image must follow each change.
		foreach (int expected in new[] { 1, 2, 0, 1 }) {
			presets.ChangeCamera ();
			Assert.Equal (presets.coordinates [expected], s.follow.position);
			Assert.Equal (presets.lookMultipliers [expected], s.follow.lookMultiplier);
			Assert.Equal (presets.far [expected], s.follow.GetComponent<Camera> ().farClipPlane);
			Assert.True (presets.images [expected].activeSelf);
			Assert.Equal (1, presets.images.Count (i => i.activeSelf));
		}
		// Re-enabling reapplies the current preset, 1, to a camera that was moved to the origin.
		presets.enabled = false;
		s.follow.position = Vector3.zero;
		presets.enabled = true;
		Assert.Equal (presets.coordinates [1], s.follow.position);
		Play.For (5);
		Transform rider = s.rider.transform;
		Assert.True (Vector3.Distance (s.follow.transform.position, rider.position + rider.rotation * presets.coordinates [1]) < 3);
	}

	/// <summary>
	/// A tap raises the car to 15 and the touched walker copy to 10, with its animation set. The
	/// manhole's collider shrinks to zero for about a second. The speeds then fall back to 2 and 5,
	/// the other biker closes on the rider, and the walker goes out past z 4.5 and back below 0.5.
	/// </summary>
	[Fact]
	public void StreetTouchesAnimateCarHumanManholeWalkerAndBiker ()
	{
		GameScene s = Play.Scene (1);
		Play.For (0.02f);
		Assert.True (s.car);
		Human walker = null;
		AnimationOfSaht manhole = null;
		MoveWaypoints human = null;
		MoveBiker other = null;
		Host.Build (() => {
			walker = new GameObject ("walker").AddComponent<Human> ();
			walker.gameObject.AddComponent<Animator> ();
			walker.forward = walker.backward = new Vector3 (0, 0, 5);
			manhole = new GameObject ("manhole").AddComponent<AnimationOfSaht> ();
			manhole.gameObject.AddComponent<Animator> ();
			manhole.gameObject.AddComponent<BoxCollider> ();
			human = Object.Instantiate (s.car.gameObject).GetComponent<MoveWaypoints> ();
			human.gameObject.AddComponent<AnimationOfHumanOnTouch> ();
			human.gameObject.AddComponent<Animator> ();
			other = new GameObject ("biker").AddComponent<MoveBiker> ();
			other.target = s.rider.transform;
		});
		s.car.SendMessage ("OnMouseDown");
		human.SendMessage ("OnMouseDown");
		manhole.SendMessage ("OnMouseDown");
		walker.GoForward ();
		Assert.Equal (15f, s.car.speed);
		Assert.Equal (10f, human.speed);
		Assert.Equal (1, human.GetComponent<Animator> ().GetInteger ("StartAnimation"));
		Assert.Equal (Vector3.zero, manhole.GetComponent<BoxCollider> ().size);
		Play.For (1.1f);
		Assert.Equal (Vector3.one, manhole.GetComponent<BoxCollider> ().size);
		Assert.Equal (0, manhole.GetComponent<Animator> ().GetInteger ("StartAnimation"));
		Play.For (2);
		Assert.Equal (2f, human.speed);
		Assert.Equal (15f, s.car.speed);
		Play.For (2);
		Assert.Equal (5f, s.car.speed);
		Assert.True (Vector3.Distance (other.transform.position, s.rider.transform.position) < Vector3.Distance (Vector3.zero, s.rider.transform.position));
		Assert.True (walker.transform.position.z > 4.5f);
		Play.For (5);
		Assert.True (walker.transform.position.z < 0.5f);
	}
}
