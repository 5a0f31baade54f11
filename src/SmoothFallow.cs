using UnityEngine;

/// <summary>
/// Camera that follows the rider: it eases to the point at offset position in the rider's frame and
/// looks lookMultiplier units ahead of the rider. ChangeCameraSmooth sets both from its presets.
/// </summary>
public class SmoothFallow : MonoBehaviour
{
	public Transform target;
	public Vector3 position = new Vector3 (0, 4, -6);
	public int lookMultiplier = 1;
	public float smooth = 5f;

	private int presetLookMultiplier;

	void LateUpdate ()
	{
		Vector3 wanted = target.position + target.rotation * position;
		transform.position = Vector3.Lerp (transform.position, wanted, smooth * Time.deltaTime);
		transform.LookAt (target.position + target.forward * lookMultiplier);
	}

	/// <summary>
	/// Looks further ahead during a chase; ResetLookMultiplier puts back the preset's value.
	/// </summary>
	public void SetLookMultiplier (int multiplier)
	{
		presetLookMultiplier = lookMultiplier;
		lookMultiplier = multiplier;
	}

	public void ResetLookMultiplier ()
	{
		lookMultiplier = presetLookMultiplier;
	}
}
