using UnityEngine;

/// <summary>
/// Camera that follows the rider: it eases to the point at offset position in the rider's frame and
/// looks lookMultiplier units ahead of the rider, or further during a chase. ChangeCameraSmooth sets
/// position and lookMultiplier from its presets.
/// </summary>
public class SmoothFallow : MonoBehaviour
{
	public Transform target;
	public Vector3 position = new Vector3 (0, 4, -6);
	public int lookMultiplier = 1;
	public float smooth = 5f;

	private int chaseLookMultiplier;

	void LateUpdate ()
	{
		Vector3 wanted = target.position + target.rotation * position;
		transform.position = Vector3.Lerp (transform.position, wanted, smooth * Time.deltaTime);
		transform.LookAt (target.position + target.forward * (chaseLookMultiplier > 0 ? chaseLookMultiplier : lookMultiplier));
	}

	/// <summary>
	/// Looks further ahead during a chase; ResetLookMultiplier goes back to the preset's lookMultiplier.
	/// </summary>
	public void SetLookMultiplier (int multiplier)
	{
		chaseLookMultiplier = multiplier;
	}

	public void ResetLookMultiplier ()
	{
		chaseLookMultiplier = 0;
	}
}
