using UnityEngine;

/// <summary>
/// Keeps one of its children, picked at random, and hides the rest.
/// </summary>
public class RandomChild : MonoBehaviour
{
	public void Ready ()
	{
		int keep = Random.Range (0, transform.childCount);
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild (i).gameObject.SetActive (i == keep);
		}
	}
}
