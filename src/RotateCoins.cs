using UnityEngine;

/// <summary>
/// A coin that spins; once collected (isDestroyed) it is hidden.
/// </summary>
public class RotateCoins : MonoBehaviour
{
	public float rotationSpeed = 180f;

	private bool destroyed;

	public bool isDestroyed
	{
		get { return destroyed; }
		set
		{
			destroyed = value;
			gameObject.SetActive (!value);
		}
	}

	void Update ()
	{
		transform.eulerAngles += Vector3.up * rotationSpeed * Time.deltaTime;
	}
}
