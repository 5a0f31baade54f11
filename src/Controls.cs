using UnityEngine;

/// <summary>
/// One instance per lane control. The same move value is sent for both the key press and the tap.
/// </summary>
public class Controls : MonoBehaviour {
	
	//right = 1, left = -1
	public int move = 1;
	public MoveWaypoints biker;
	public KeyCode key;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(key))
		{		
			ChangeLane();
		}
	}
		
	void OnEnable()
	{
	}
	
	/// <summary>
	/// Needs a collider on this object to receive the click or tap.
	/// </summary>
	void OnMouseDown()
	{
		biker.ChangeLanes(move);
	}
	
	public void ChangeLane()
	{
		biker.ChangeLanes(move);
	}
}
