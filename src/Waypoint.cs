/*
 * Links nearby waypoints into a graph and draws it in the editor as lines to each connection plus
 * a sphere at each point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Waypoint : MonoBehaviour
{
	public List<Waypoint> connections;
	public bool lockAt = true;

	// Use this for initialization
	void Start ()
	{
	}

	void OnDrawGizmos ()
	{
		Gizmos.color = Color.red;

		// Deleted waypoints are dropped before drawing, and a waypoint left with no connections
		// connects itself automatically.
		connections.RemoveAll (waypoint => waypoint == null);

		if (connections.Count >= 1)
		{
			foreach (Waypoint waypoint in connections)
			{
				Gizmos.DrawLine (transform.position, waypoint.transform.position);
			}
		}
		else
		{
			SetConnection ();
		}

		Gizmos.DrawSphere (transform.position, 1f);
	}

	public void SetConnection ()
	{
		List<Waypoint> waypoints = new List<Waypoint> ();
		waypoints.AddRange (FindObjectsOfType<Waypoint> ());

		// Sorting nearest first keeps connections in order of distance. Every other waypoint under
		// 5 units away is appended without clearing the list.
		waypoints.Sort (delegate (Waypoint c1, Waypoint c2)
		                {
			return Vector3.Distance (transform.position, c1.transform.position).CompareTo (Vector3.Distance (transform.position, c2.transform.position));
		});

		foreach (Waypoint waypoint in waypoints)
		{
			if (waypoint != this && Vector3.Distance (transform.position, waypoint.transform.position) < 5f)
			{
				connections.Add (waypoint);
			}
		}
	}
}
