using UnityEngine;

/// <summary>
/// A cell of CreateCity's road map: shows the child for its type (0 empty, 1 intersection, 2
/// straight) and hides the others, whenever its type is set.
/// </summary>
public class Segment : MonoBehaviour
{
	private int segmentType;
	public Vector2 position;

	public int type
	{
		get { return segmentType; }
		set { segmentType = value; SetSegment (); }
	}

	public void SetSegment ()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild (i).gameObject.SetActive (i == type);
		}
	}
}
