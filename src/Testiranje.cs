using UnityEngine;

/// <summary>
/// Reapplies the saved music volume whenever this object is enabled.
/// </summary>
public class Testiranje : MonoBehaviour
{
	void OnEnable ()
	{
		MusicHandler.Instance.ApplySavedVolume ();
	}
}
