using UnityEngine;

/// <summary>
/// Shows the turn arrow at the crossing of two streets, pointing from the first to the second; the
/// arrow's HideArrow hides it again.
/// </summary>
public class DrawTurn : MonoBehaviour
{
	public GameObject arrow;
	public float height = 2f;

	public void Draw (Transform from, Transform to)
	{
		// The crossing lies between the two waypoints, one of each street, that are nearest each other.
		Transform a = from.GetChild (0), b = to.GetChild (0);
		foreach (Waypoint wa in from.GetComponentsInChildren<Waypoint> ())
		{
			foreach (Waypoint wb in to.GetComponentsInChildren<Waypoint> ())
			{
				if (Vector3.Distance (wa.transform.position, wb.transform.position) < Vector3.Distance (a.position, b.position))
				{
					a = wa.transform;
					b = wb.transform;
				}
			}
		}
		arrow.transform.position = (a.position + b.position) / 2f + Vector3.up * height;
		Vector3 direction = to.position - from.position;
		arrow.transform.rotation = Quaternion.LookRotation (new Vector3 (direction.x, 0, direction.z));
		arrow.SetActive (true);
	}
}
