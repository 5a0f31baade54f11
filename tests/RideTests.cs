using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests
{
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
		Assert.True (Constants.currentScore >= 2 * Constants.currentGameDistance);
		Assert.Empty (Host.errors);
	}
}
