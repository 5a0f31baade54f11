using UnityEngine;

/// <summary>
/// Logs the music volume whenever this object is enabled.
/// </summary>
public class Testiranje : MonoBehaviour
{
	void OnEnable ()
	{
		MusicHandler.Instance.PrintVolume ();
	}
}
