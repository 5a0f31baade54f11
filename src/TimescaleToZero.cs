using UnityEngine;

/// <summary>
/// Stops and restarts game time, for the look-and-feel screen's back button.
/// </summary>
public class TimescaleToZero : MonoBehaviour
{
	public void SetTimeScaleToZero ()
	{
		Time.timeScale = 0f;
	}
	
	public void SetTimeScaleToOne ()
	{
		Time.timeScale = 1f;
	}
}
