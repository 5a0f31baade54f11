using UnityEngine;

/// <summary>
/// Keeps the walk animation playing while enabled; ClickOnDog switches it off for its attack.
/// </summary>
public class StartAnimation : MonoBehaviour
{
	public string animationName = "walk";

	void Update ()
	{
		if (!GetComponent<Animation> ().isPlaying)
		{
			GetComponent<Animation> ().Play (animationName);
		}
	}
}
