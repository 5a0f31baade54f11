using UnityEngine;

/// <summary>
/// Both handlers are empty, so calling them has no effect.
/// </summary>
public class TimescaleToZero : MonoBehaviour
{
	public void SetTimeScaleToZero ()
	{
	}
	
	public void SetTimeScaleToOne ()
	{
	}
}
