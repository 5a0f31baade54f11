/*
 * Deactivates its own GameObject time seconds after each enable.
 */
using UnityEngine;

public class HideArrow : MonoBehaviour {

	public float time = 1f;

	void OnEnable()
	{
		Invoke("Hide",time);
	}

	void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
